using System.Collections.Generic;
using torvivex.Models;

namespace torvivex
{
    /// <summary>
    /// App.Favlist, the player's favourite games (entry 0: the favourite cash-game variant the
    /// career menu saves), until App.cs declares it as
    /// <c>public static List&lt;FavouriteGame&gt; Favlist = new List&lt;FavouriteGame&gt; { new FavouriteGame() };</c>
    /// </summary>
    public static class AppFavlist
    {
        static List<FavouriteGame> Favourites = new List<FavouriteGame> { new FavouriteGame() };

        extension(App)
        {
            public static List<FavouriteGame> Favlist { get => Favourites; set => Favourites = value; }
        }
    }
}
