namespace torvivex.WebCall
{
    /// <summary>
    /// The lobby's top banner from GetBannerList: the page the banner view shows.
    /// </summary>
    public class AdvertiseBanner
    {
        public string BannerURL { get; set; }
    }
}
