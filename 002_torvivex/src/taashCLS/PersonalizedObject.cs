namespace torvivex.taashCLS
{
    /// <summary>
    /// What the page shows for this player: the menu it was opened for (a page's type name, or a
    /// club's menu as "club,menu,submenu") and a club's popup message to show with it.
    /// </summary>
    public class PersonalizedObject
    {
        public string currentMenu { get; set; }
        public MobileMessage clubPopUpMessage { get; set; }
    }
}
