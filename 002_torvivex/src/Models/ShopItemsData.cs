/*
 * Parallels ShopItems with the same three-list layout. Each entry, ShopItemDetailsData, keeps
 * Validity as a string and adds Validity_Value, ShowValue, PidPlayStore and PidAppStore strings.
 */
using System.Collections.Generic;

namespace torvivex.Models
{
    public class ShopItemsData
    {
        public ShopItemListData ItemList { get; set; }
        public ShopDiamondListData DiamondList { get; set; }
        public ClubVIPListData VIPList { get; set; }
    }

    public class ShopItemListData : List<ShopItemDetailsData>
    {
    }
    public class ShopDiamondListData : List<ShopItemDetailsData>
    {
    }
    public class ClubVIPListData : List<ShopItemDetailsData>
    {
    }
    public class ShopItemDetailsData
    {
        public string ChipImage { get; set; }
        public string Value { get; set; }
        public double Amount { get; set; }
        /// <summary>
        /// String here, unlike the int Validity in ShopItemDetails, so copying between the two
        /// models needs a conversion.
        /// </summary>
        public string Validity { get; set; }
        public string Validity_Value { get; set; }
        public bool ShowValidity { get; set; }
        public string ShopType { get; set; }
        public string PidPlayStore { get; set; }
        public string PidAppStore { get; set; }
        public string ShowValue { get; set; }
    }

}
