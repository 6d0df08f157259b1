/*
 * Holds a user profile as one object: user name, email, first and last name, password, skin id, an
 * FBId string and a picture URL.
 */
namespace torvivex.Models
{
    public class FBUserDetails
    {
        public string UserName { get; set; }
        public string UserEmailId { get; set; }
        public string UserFirstName { get; set; }
        public string UserLastName { get; set; }
        public string UserPassword { get; set; }
        public int SkinId { get; set; }
        public string FBId { get; set; }
        public string PictureURL { get; set; }
    }
}
