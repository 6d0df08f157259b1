/*
 * String constants naming the action panels.
 */
namespace torvivex
{
    /// <summary>
    /// Names of the table's action panels (CSTActionControl.ControlPNLType); each value is its own
    /// name.
    /// </summary>
    public static class GameActionPanel
    {
        /// <summary>
        /// This holds the same string as GameTableComamnds.HIDEPANEL, so a command with that text
        /// also equals this panel name.
        /// </summary>
        public const string HIDEPANEL = "HIDEPANEL";
        public const string BACKPANEL = "BACKPANEL";
        public const string SITOUTPANEL = "SITOUTPANEL";
        public const string IAMBACKPANEL = "IAMBACKPANEL";
        public const string SITBACKPANEL = "SITBACKPANEL";
        public const string INVITEFRIENDPANEL = "INVITEFRIENDPANEL";
        public const string JOINWAITLISTPANEL = "JOINWAITLISTPANEL";
        public const string WAITRANKPANEL = "WAITRANKPANEL";
        public const string SIDESHOWASKPANEL = "SIDESHOWASKPANEL";
        public const string POSTBBBLINDPANEL = "POSTBBBLINDPANEL";
        public const string POSTSBBLINDPANEL = "POSTSBBLINDPANEL";
        /// <summary>
        /// POSTMISSBLINDPANEL and POSTMISBBLINDPANEL differ by one letter but are separate values,
        /// so comparing strings tells them apart.
        /// </summary>
        public const string POSTMISSBLINDPANEL = "POSTMISSBLINDPANEL";
        public const string POSTMISBBLINDPANEL = "POSTMISBBLINDPANEL";
    }
}
