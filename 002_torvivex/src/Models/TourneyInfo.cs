/*
 * A popup page type with no content or members of its own.
 */
using System;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;

namespace torvivex.Models
{
    public class TourneyInfo : PopupPage
    {
    }
}
