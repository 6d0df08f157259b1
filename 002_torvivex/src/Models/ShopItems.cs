/*
 * Groups shop offers into three lists: items, diamonds and VIP entries. Each is a distinct List
 * type over the same ShopItemDetails shape, so one item model serves all three sections.
 */
using System.Collections.Generic;

namespace torvivex.Models
{
    public class ShopItems
    {
        public ShopItemList ItemList { get; set; }
        public ShopDiamondList DiamondList { get; set; }
        public ClubVIPList VIPList { get; set; }
    }

    public class ShopItemList : List<ShopItemDetails>
    {
    }
    public class ShopDiamondList : List<ShopItemDetails>
    {
    }
    public class ClubVIPList : List<ShopItemDetails>
    {
    }
    public class ShopItemDetails
    {
        public string ChipImage { get; set; }
        public string Value { get; set; }
        public double Amount { get; set; }
        /// <summary>
        /// Validity is an int here, while ShowValidity is a separate bool flag.
        /// </summary>
        public int Validity { get; set; }
        public bool ShowValidity { get; set; }
        public string ShopType { get; set; }
    }

}
