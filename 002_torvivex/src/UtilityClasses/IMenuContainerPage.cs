/*
 * Contract for a page that hosts a GTSlideMenuView and exposes a shown flag with settable show and
 * hide actions.
 */
using System;
using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    public interface IMenuContainerPage
    {
        GTSlideMenuView SlideMenu { get; set; }

        bool IsShown { get; set; }

        Action ShowMenuAction { get; set; }

        Action HideMenuAction { get; set; }
    }


}
