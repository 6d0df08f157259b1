namespace torvivex.ModelClasses
{
    /// <summary>
    /// The signed-in user, read from the app's user view model each time it is asked for.
    /// </summary>
    public class UserInformation
    {
        public static UserInformation GetUserInfoInstance => new UserInformation { Player = new PlayerInformation { PlayerId = App.objMainUserViewModel.UserId } };

        public PlayerInformation Player { get; set; }
    }

    public class PlayerInformation
    {
        public string PlayerId { get; set; }
    }
}
