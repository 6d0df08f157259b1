/*
 * Holds app-wide static state and helpers for a card-game client: per-game table-server hosts and
 * ports, service endpoints, session flags, timers and shared lists. SetDefaultValues fills the
 * device name, the time-zone offset and the card-deck prefix. LoadDefaults replaces the main host,
 * port and service URLs with fields decrypted from the client-details response. GetServerIPPort
 * reads the per-game fields to pick a table server, and the formatting helpers turn amounts into
 * K/M/B text and card numbers into image file names. TraceLog sends error text over the main
 * user's socket client, and UnsubscribeMessage undoes logged-in state: subscriptions, timers,
 * sounds and shared lists.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using torvivex.Helpers;
using torvivex.Models;
using torvivex.PopupPages;
using torvivex.ResourceWrapper;
using torvivex.Views.CommanPages;
using torvivex.Views.Lobby;
using torvivex.WebCall;
using Rg.Plugins.Popup.Services;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// Every member is static, so each value is shared by the whole process rather than held per
    /// instance.
    /// </summary>
    public class ModCommon
    {
        /// <summary>
        /// Fallback main host; the catch in LoadDefaults restores IP_ADDRESS to this value when
        /// reading the client details fails.
        /// </summary>
        static string IPAddr = "203.0.113.10";
        public static string DeviceName = "";
        /// <summary>
        /// IP_ADDRESS and PORT start at their defaults and are overwritten from fields 0 and 1 of
        /// the decrypted client details in LoadDefaults.
        /// </summary>
        public static string IP_ADDRESS = IPAddr;
        /// <summary>
        /// Per-game table-server hosts; GetServerIPPort pairs each one with its matching port
        /// string below to choose where a table of that game type connects.
        /// </summary>
        public static string TEXASIP_ADDRESS = "203.0.113.20";
        public static string OMAHAIP_ADDRESS = "203.0.113.20";
        public static string OMAHAHILOIP_ADDRESS = "203.0.113.20";
        public static string OMAHAHILO5IP_ADDRESS = "203.0.113.20";
        public static string OMAHACAPADOIP_ADDRESS = "203.0.113.20";
        public static string TEENPATTIIP_ADDRESS = "203.0.113.20";
        public static string TEXASRITIP_ADDRESS = "203.0.113.20";
        public static string OMAHARITIP_ADDRESS = "203.0.113.20";
        public static string TOURNAMENTIP_ADDRESS = "203.0.113.20";
        public static string OMAHA5IP_ADDRESS = "203.0.113.20";
        public static string OMAHA6IP_ADDRESS = "203.0.113.20";
        public static string OMAHA6IPRIT_ADDRESS= "203.0.113.20";
        public static string OMAHA7IP_ADDRESS = "203.0.113.20";
        public static string OMAHA7IPRIT_ADDRESS = "203.0.113.20";
        public static bool IsPassChanged = false;
        public static string OMAHA5RITIP_ADDRESS = "203.0.113.20";
        public static string SHORTDECKTEXASIP_ADDRESS = "203.0.113.20";
        /// <summary>
        /// The main port is an int, while the per-game ports below are strings because
        /// GetServerIPPort returns host and port together in a string array.
        /// </summary>
        public static int PORT = 9100; 
        public static string TEXASPORT = "9801"; 
        public static string TEXASRITPORT = "9804"; 
        public static string TEENPATTIPORT = "0000";
        public static string SHORTDECKTEXASPORT = "0000";
        public static string OMAHAPORT = "9802"; 
        public static string OMAHARITPORT = "9805"; 
        public static string OMAHAHILOPORT = "9803";
        public static string OMAHAHILO5PORT = "0000";
        public static string OMAHACAPADOPORT = "0000";
        public static string OMAHA5PORT = "9806"; 
        public static string OMAHA6PORT ="9812";
        public static string OMAHA6PORTRIT= "9817";
        public static string OMAHA7PORT ="9813";
        public static string OMAHA7PORTRIT = "9814";
        public static string OMAHA5RITPORT = "9807"; 
        public static string TOURNAMENTPORT = "9880"; 
        /// <summary>
        /// WebAPi, BaseURL and UpdateURL are replaced by LoadDefaults, and the catch there resets
        /// WebAPi to this same starting value.
        /// </summary>
        public static string WebAPi = "https://ws.cardsite.example/WebAPI/serviceapi.aspx/";
        public static string MainAPIService_URL = "https://ws1.vendorsite.example/SERVICEWS/serviceapi.aspx/";
        public static string BaseURL = "https://cardsite.example/";
        public static string UpdateURL = "https://cardsite.example/";
        public static string SkinName = "TORVIVEX";
        /// <summary>
        /// Replaced by field 9 of the client details in LoadDefaults.
        /// </summary>
        public static string isPrintLogs = "N";
        /// <summary>
        /// Local offset from UTC in minutes, including the daylight-saving delta when it is in
        /// effect; set by SetDefaultValues.
        /// </summary>
        public static double TotalOffsetMinutes = 0;
        public static string MyIPAddress;
        public static string CurrentVersion = "";
        public static string AndroidVersion = "";
        public static string IOSVersion = "";
        public static bool IsVersionChecked = false;
        public static bool IsIOSApproved = false;
        public static string IOSDownloadLink = "OURNEGHBORHOD  IOS";
        public static SharedTimer CreditInfoTimer;
        public static SharedTimer SendPlayerLocationTimer;
        public static bool IsPlayMoneyUser = true;
        public static bool IsDefaultValuesLoaded = false;
        public static string MYLATITUDE = "0.0";
        public static string MYLONGITUDE = "0.0";
        public static string CommonColorCode = "#f3f3f3";
        /// <summary>
        /// Platform code, "A" or "I", written as a side effect of GetCurrentDevice.
        /// </summary>
        public static string OS = "A";
        public static string CurrentDevice;
        /// <summary>
        /// File-name prefix for card images; SetFaceCard picks it from the card-deck setting and
        /// GetDeckCard prepends it.
        /// </summary>
        public static string PlayerCardDeck = "d_";
        public static bool IsChatBan = false;
        public static Point[] ScallingArray = new Point[8];
        public static bool IsAppActive = true;
        public static bool IsGameTableOpen = false;
        public static string BlockTableChat = "N";
        public static string AllowWatcherChat = "N";
        public static string DeviceIMEI = "";
        public static bool IsUserLogin = false;
        internal static int myVIPLevel = 0;
        public static int MaxTableOpenCount = 3;
        public static string allowBelowMinRealodCredit;
        public static ObjInvokeGameTable ImplemultiTable;
        public static GamePageLoadingPopup ObjGamePageLoadingPopup;
        public static List<HandVisualizerDataList> ObjHandVisualizerList = new List<HandVisualizerDataList>();
        public static DaylightTime daylightTime;
        /// <summary>
        /// These shared collections are emptied by UnsubscribeMessage; ActiveGameList is a
        /// ConcurrentDictionary, so reads and writes from several threads need no extra locking.
        /// </summary>
        public static ObservableCollection<AutoPopupTournamentClass> RunningTourneyList = new ObservableCollection<AutoPopupTournamentClass>();
        public static ConcurrentDictionary<string, int> ActiveGameList = new ConcurrentDictionary<string, int>();
        public static bool IsGarbageCollectorCall = false;
        public static int IsCheck = 0;
        public static bool isCheckedLocationPermission = false;
        public static GameTypeList ObjGameTypeList;

        static string LogFileName = "";
        /// <summary>
        /// Scales an amount to billions, millions or thousands using custom format strings, in the
        /// invariant culture so the decimal point is always ".".
        /// </summary>
        public static string ToKMB(double num)
        {
            // Comparisons are strict and mirrored for negatives, so 999 stays plain while 1,000
            // becomes "1K" and -2,500,000 becomes "-2.5M".
            if (num > 999999999 || num < -999999999)
            {
                // Each comma just before the point divides by 1,000, so three commas scale by a
                // billion: 1,234,567,890 gives "1.235B", keeping up to three decimals.
                return num.ToString("0,,,.###B", CultureInfo.InvariantCulture);
            }

            if (num > 999999 || num < -999999)
            {
                // Two commas divide by a million: 2,500,000 gives "2.5M", keeping at most two
                // decimals.
                return num.ToString("0,,.##M", CultureInfo.InvariantCulture);
            }

            if (num > 999 || num < -999)
            {
                // One comma divides by a thousand: 1,500 gives "1.5K", keeping at most one
                // decimal.
                return num.ToString("0,.#K", CultureInfo.InvariantCulture);
            }

            // Values from -999 to 999 print unscaled and with no digit grouping.
            return num.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Divides explicitly and keeps up to three decimals at every scale, so 1,500,000 gives
        /// "1.5M" and 1,234,567 gives "1.235M". Thresholds are inclusive, so exactly 1,000 gives
        /// "1K"; only non-negative thresholds are tested, so any negative number prints unscaled.
        /// </summary>
        public static string ToKMBFormat(double number)
        {
            if (number >= 1000000000)
            {
                return (number / 1000000000).ToString("0.###", CultureInfo.InvariantCulture) + "B";
            }
            else if (number >= 1000000)
            {
                return (number / 1000000).ToString("0.###", CultureInfo.InvariantCulture) + "M";
            }
            else if (number >= 1000)
            {
                return (number / 1000).ToString("0.###", CultureInfo.InvariantCulture) + "K";
            } else
                return number.ToString(CultureInfo.InvariantCulture);
        }

        public static string ToValidKMB(string str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                if (!str.Contains("K") && !str.Contains("M") && !str.Contains("B"))
                {
                    
                }
                return str;
            }
            else
                return str;
        }

        /// <summary>
        /// Card 3 gives "JK_3.png".
        /// </summary>
        public static string GetJokerCard(int CardNo)
        {
            return "JK_" + CardNo + ".png";
        }

        /// <summary>
        /// Card 3 gives "JKUD_3.png".
        /// </summary>
        public static string GetJokerUpDownCard(int CardNo)
        {
            return "JKUD_" + CardNo + ".png";
        }

        /// <summary>
        /// Sets CurrentDevice (and OS through GetCurrentDevice), the UTC offset and the deck
        /// prefix; calling it again refreshes all three.
        /// </summary>
        public static void SetDefaultValues()
        {
            CurrentDevice = GetCurrentDevice();
            // Daylight saving is judged for the moment of the call, so the stored offset reflects
            // the season at call time, not at each later use.
            bool IsDST = TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now);

            if (IsDST)
            {
                // The year's daylight rules supply the Delta added below; daylightTime is assigned
                // only on this branch, and the next branch reads it only under the same condition.
                daylightTime = TimeZone.CurrentTimeZone.GetDaylightChanges(DateTime.Today.Year);
            }

            if (IsDST)
            {
                // Example: a base offset of -300 minutes with a 60-minute delta gives -240.
                TotalOffsetMinutes = TimeZoneInfo.Local.BaseUtcOffset.TotalMinutes + daylightTime.Delta.TotalMinutes;
            }
            else
            {
                TotalOffsetMinutes = TimeZoneInfo.Local.BaseUtcOffset.TotalMinutes;
            }

            // Brings PlayerCardDeck in line with the saved deck setting so card images load from
            // the chosen deck.
            SetFaceCard();

        }

        /// <summary>
        /// Returns a two-element array with the host at index 0 and the port string at index 1. The
        /// four STT/MTT tournament types share one endpoint, BIGO reads the HILO5 fields, and any
        /// type without its own case falls back to the Texas server.
        /// </summary>
        public static string[] GetServerIPPort(GameType gameType)
        {
            switch (gameType)
            {
                case GameType.TEXAS:
                    return new string[] { TEXASIP_ADDRESS, TEXASPORT };

                case GameType.OMAHA:
                    return new string[] { OMAHAIP_ADDRESS, OMAHAPORT };

                case GameType.OMAHAHILO:
                    return new string[] { OMAHAHILOIP_ADDRESS, OMAHAHILOPORT };

                case GameType.OMAHACAPADO:
                    return new string[] { OMAHACAPADOIP_ADDRESS, OMAHACAPADOPORT };

                case GameType.TEENPATTI:
                    return new string[] { TEENPATTIIP_ADDRESS, TEENPATTIPORT };

                case GameType.TEXASRIT:
                    return new string[] { TEXASRITIP_ADDRESS, TEXASRITPORT };

                case GameType.OMAHARIT:
                    return new string[] { OMAHARITIP_ADDRESS, OMAHARITPORT };

                case GameType.OMAHA5:
                    return new string[] { OMAHA5IP_ADDRESS, OMAHA5PORT };

                case GameType.OMAHA5RIT:
                    return new string[] { OMAHA5RITIP_ADDRESS, OMAHA5RITPORT };
                case GameType.TEXASSTT:
                case GameType.TEXASMTT:
                case GameType.OMAHASTT:
                case GameType.OMAHAMTT:
                    return new string[] { TOURNAMENTIP_ADDRESS, TOURNAMENTPORT };
                case GameType.SHORTDECKTEXAS:
                    return new string[] { SHORTDECKTEXASIP_ADDRESS, SHORTDECKTEXASPORT };
                case GameType.BIGO:
                    return new string[] { OMAHAHILO5IP_ADDRESS, OMAHAHILO5PORT };
                case GameType.OMAHA6:
                    return new string[] { OMAHA6IP_ADDRESS,OMAHA6PORT};
                case GameType.OMAHA6RIT:
                    return new string[] { OMAHA6IPRIT_ADDRESS, OMAHA6PORTRIT };
                case GameType.OMAHA7:
                    return new string[] { OMAHA7IP_ADDRESS, OMAHA7PORT };
                case GameType.OMAHA7RIT:
                    return new string[] { OMAHA7IPRIT_ADDRESS, OMAHA7PORTRIT};
                default:
                    return new string[] { TEXASIP_ADDRESS, TEXASPORT };
            }
        }

        /* Log Writer*/
        public static void LogWriter(string MessageFunction, Exception ex)
        {
        }

        /// <summary>
        /// Sets MyIPAddress first from the platform's IIPAddressManager, then replaces it with the
        /// address the GetMyIP call reports when that response is not blank. If the call throws,
        /// the device value stays and the error goes to TraceLog.
        /// </summary>
        public static async Task GetMyIPAddress()
        {
            try
            {
                MyIPAddress = DependencyService.Get<IIPAddressManager>().GetIPAddress();

                string ObjResponse = await WebServiceCall.GetDataFromAPI("GetMyIP", null);
                        if (!string.IsNullOrWhiteSpace(ObjResponse))
                        {
                            // The response is a JSON string literal, so it is deserialized as
                            // string to drop the quotes and escapes.
                            MyIPAddress = JsonConvert.DeserializeObject<string>(ObjResponse);
                }

            }
            catch (Exception ex)
            {
                TraceLog("Error Login-GetMyIPAddress " + ex.Message);
            }
        }

        /// <summary>
        /// Returns "ANDROID" or "iOS" and sets OS to "A" or "I"; on any other platform it returns
        /// an empty string and leaves OS at its previous value.
        /// </summary>
        public static string GetCurrentDevice()
        {
            string PlatformName = "";
            if (Device.RuntimePlatform == "Android")
            {
                PlatformName = "ANDROID";
                OS = "A";
            }
            else if (Device.RuntimePlatform == "iOS")
            {
                PlatformName = "iOS";
                OS = "I";
            }
            return PlatformName;
        }

        /// <summary>
        /// Fills ObjGameTypeList from the GetGameList service; an exception during the call or
        /// parse is logged through TraceLog and leaves ObjGameTypeList as it was.
        /// </summary>
        public static async Task GetGameList()
        {
            try
            {
                string ObjResponse = await WebServiceCall.GetDataFromAPI("GetGameList", "");
                ObjGameTypeList = JsonConvert.DeserializeObject<GameTypeList>(ObjResponse);
            }
            catch (Exception ex)
            {
                TraceLog("Error ModCommon-GetGameList " + ex.Message);
            }
        }

        /// <summary>
        /// Asks the server for this skin's client details with an encrypted token, then decrypts
        /// the reply and splits it on '|' into positional fields that overwrite the main host, port
        /// and service URLs.
        /// </summary>
        public static async Task LoadDefaults()
        {
            try
            {
                Encryption ObjEncrypt = new Encryption();

                // The token is "1|<skin>|<random>", e.g. "1|TORVIVEX|k3j9xq2mz0a"; the random part
                // makes each encrypted token differ.
                ClientVerion ObjClient = new ClientVerion() { ClientToken = ObjEncrypt.Encrypt("1" + "|" + SkinName + "|" + GetRandomString()) };

                string ObjResponse = await WebServiceCall.GetDataDefaultAPI("GetClientDetails/" + SkinName, ObjClient);
                // The body is parsed as a JSON value and its text is what gets decrypted; a null
                // result or empty text skips the update and keeps every current value.
                object ObjClientDetails = JsonConvert.DeserializeObject<object>(ObjResponse);
        
                if (ObjClientDetails != null && ObjClientDetails.ToString() != "")
                {
                    // The flag is set before the fields are read, so it stays true even when a
                    // later read throws into the catch.
                    IsDefaultValuesLoaded = true;
                    // At least 11 fields are needed because index 10 is read; fewer raise
                    // IndexOutOfRangeException and send control to the catch. Fields 2, 4 and 8
                    // are not read. The catch resets only IP_ADDRESS, PORT and WebAPi, so fields
                    // set before a failing read keep their new values.
                    string[] Data = ObjEncrypt.Decrypt(ObjClientDetails.ToString()).Split('|');
                    IP_ADDRESS = Data[0];

                    // A non-numeric field 1 throws FormatException, which the catch also handles.
                    PORT = Convert.ToInt32(Data[1]);
                    WebAPi = Data[3];
                    // Field 6 is taken as the site root, and "/myaccount/" is appended to it.
                    BaseURL = Data[6] + "/myaccount/";
                    // Matched case-insensitively: "y" or "Y" approves, and any other text does
                    // not.
                    IsIOSApproved = Data[7].ToUpper() == "Y" ? true : false;
                    IOSDownloadLink = Data[10];
                    isPrintLogs = Data[9];
                    UpdateURL = Data[5];
                }

            }
            catch (Exception ex)
            {
                // Restores the built-in host, port and service URL; the other fields keep whatever
                // values they held.
                IP_ADDRESS = IPAddr;
                PORT = 9100;
                WebAPi = "https://ws.cardsite.example/WebAPI/serviceapi.aspx/";
                TraceLog("Error ModCommon-LoadDefaults " + ex.Message);
            }
        }

        /// <summary>
        /// Path.GetRandomFileName returns an 8.3-style name such as "k3j9xq2m.z0a", and removing
        /// the dot leaves 11 random characters. If it throws, a fixed word is returned, and the
        /// token then carries no random part.
        /// </summary>
        public static string GetRandomString()
        {
            try
            {
                return Path.GetRandomFileName().Replace(".", "");
            }
            catch (Exception ex)
            {
                return "Encryption";
            }
        }

        /// <summary>
        /// Prefixes the device name and sends a tab-separated APPSERRORLOG line, tagged with the
        /// user's email and ending in a newline, through the main view model's socket client. Any
        /// exception, such as the view model or its client not existing yet, is swallowed, so
        /// logging never throws into its caller and the message is lost.
        /// </summary>
        public static void TraceLog(string msg)
        {
            try
            {
                msg = CurrentDevice + "- " + msg;
                App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("APPSERRORLOG\t{0}\t1\t{1}\n", App.objMainUserViewModel.UserEmail, msg));
            }
            catch(Exception ex)
            { }
        }

        /// <summary>
        /// With the default prefix "d_", card 12 gives "d_12.png"; the prefix follows the last
        /// SetFaceCard call.
        /// </summary>
        public static string GetDeckCard(int CardNo)
        {
            return PlayerCardDeck + CardNo.ToString() + ".png";
        }

        /// <summary>
        /// Maps six exact lower-case hex codes to player-box backgrounds using case-sensitive
        /// string equality; any other code, including null or an upper-case variant, gets
        /// "name_chips.png".
        /// </summary>
        public static string GetColorImageBG(string ColorCode)
        {
            try
            {
                if (ColorCode == "#ff84ff")
                    return "playerbox_bg_Purple.png";
                else if (ColorCode == "#83d7c0")
                    return "playerbox_bg_SeaGreen.png";
                else if (ColorCode == "#00abe1")
                    return "playerbox_bg_Blue.png";
                else if (ColorCode == "#f3595b")
                    return "playerbox_bg_red.png";
                else if (ColorCode == "#ffc875")
                    return "playerbox_bg_Yellow.png";
                else if (ColorCode == "#37c766")
                    return "playerbox_bg_green.png";
                else
                    return "name_chips.png";
            }
            catch (Exception ex)
            {
                return "name_chips.png";
            }
        }

        /// <summary>
        /// Card 5 gives "Smallcard/Tc_5.png", a path inside the Smallcard folder rather than a bare
        /// file name.
        /// </summary>
        public static string GetMultiTabCard(int CardNo)
        {
            return "Smallcard/Tc_" + CardNo + ".png";
        }

        /// <summary>
        /// Undoes logged-in state: resets the session flags, drops the listed MessagingCenter
        /// subscriptions held by App.Current, stops timers, disposes emoji sounds and clears shared
        /// lists. Each Unsubscribe removes a subscription only when its sender type, argument type
        /// and message text match the Subscribe call.
        /// </summary>
        public static void UnsubscribeMessage()
        {
            try
            {
                IsUserLogin = false;
                IsVersionChecked = false;
                IsDefaultValuesLoaded = false;
                IsPlayMoneyUser = true;
                AnimationCLS.alertSounds = null;
                // An exception anywhere in this outer section skips every later step, including
                // the timer stops and the list clearing.
                MessagingCenter.Unsubscribe<App>((App)App.Current, "LoadValuesAfterLogin");
                MessagingCenter.Unsubscribe<App, string[]>((App)App.Current, "OPENTOURNAMENTTABLE");
                MessagingCenter.Unsubscribe<App, bool>((App)App.Current, "ShowTableGameTable");
                MessagingCenter.Unsubscribe<App, string>((App)App.Current, "UpdatePlayerNickName");
                MessagingCenter.Unsubscribe<byte[]>((App)App.Current, "ImageSelected");
                MessagingCenter.Unsubscribe<App>((App)App.Current, "ChangeTableTheme");
                MessagingCenter.Unsubscribe<App>((App)App.Current, "ChangeTopHeader");
                MessagingCenter.Unsubscribe<App, string[]>((App)App.Current, "SetPlayerNoteColor");
                MessagingCenter.Unsubscribe<App, string>((App)App.Current, "ChangePlayerAvatar");
                MessagingCenter.Unsubscribe<App>((App)App.Current, "CloseApplication");
                MessagingCenter.Unsubscribe<App>((App)App.Current, "SENDTOURNAMENTSETTINGS");
                MessagingCenter.Unsubscribe<App>((App)App.Current, "ApplicationResume");
                MessagingCenter.Unsubscribe<App, bool>((App)App.Current, "SetDirectLoginPage");
                // This is the one view-model property reset here; it sits between unsubscribe
                // calls, so it runs only if every earlier call succeeded.
                App.objMainUserViewModel.IsFreeChipPopupClosed = true;
                MessagingCenter.Unsubscribe<App>((App)App.Current, "RefreshMTTList");
                MessagingCenter.Unsubscribe<App>((App)App.Current, "AddNoInternetConnection");
                MessagingCenter.Unsubscribe<App>((App)App.Current, "RemoveNoInternetConnection");
                MessagingCenter.Unsubscribe<App>((App)App.Current, "AddLoadingPage");
                MessagingCenter.Unsubscribe<App>((App)App.Current, "RemoveLoadingPage");
                MessagingCenter.Unsubscribe<App>((App)App.Current, "SetMenuOptionTabActive");
                MessagingCenter.Unsubscribe<App>((App)App.Current, "OpenCashierPage");
                MessagingCenter.Unsubscribe<App>((App)App.Current, "SetCahierViewCashierPage");
                MessagingCenter.Unsubscribe<App>((App)App.Current, "SetCahierViewProfilePage");
                MessagingCenter.Unsubscribe<App>((App)App.Current, "AddGameLoadingPage");
                MessagingCenter.Unsubscribe<App>((App)App.Current, "RemoveGameLoadingPage");
                MessagingCenter.Unsubscribe<App>((App)App.Current, "SETPROFILEPAGE");
                MessagingCenter.Unsubscribe<App>((App)App.Current, "SETCASHGAMEPAGE");
                MessagingCenter.Unsubscribe<App>((App)App.Current, "SETTURNIESPAGE");
                MessagingCenter.Unsubscribe<App, string>((App)App.Current, "ShowLogoutPage");
                MessagingCenter.Unsubscribe<App, string>((App)App.Current, "CloseTab");
                MessagingCenter.Unsubscribe<App, string>((App)App.Current, "CardTabInfo");
                MessagingCenter.Unsubscribe<App, object>((App)App.Current, "ShowTableFromActiveList");
                MessagingCenter.Unsubscribe<App, object>((App)App.Current, "CloseTableFromActiveList");
                MessagingCenter.Unsubscribe<App, string[]>((App)App.Current, "ActiveTableList");
                MessagingCenter.Unsubscribe<App, string>((App)App.Current, "UpdateAppVesion");
                MessagingCenter.Unsubscribe<App>((App)App.Current, "CHANGETABLEID");
                MessagingCenter.Unsubscribe<App, TournamentInfo>((App)App.Current, "AddTourneyWatcherTables");
                MessagingCenter.Unsubscribe<App, string[]>((App)App.Current, "OPENVISUALIZERFILTER");
                MessagingCenter.Unsubscribe<App>((App)App.Current, "OnStandup");

                //stop timer
                if (CreditInfoTimer != null)
                {
                    // CreditInfoTimer is only stopped and kept, while SendPlayerLocationTimer
                    // below is also released and set to null, so a new location timer must be
                    // created before it can run again.
                    CreditInfoTimer.Stop();
                }

                if (SendPlayerLocationTimer != null)
                {
                    SendPlayerLocationTimer.Stop();
                    SendPlayerLocationTimer.ReleaseMemory();
                    SendPlayerLocationTimer = null;
                }

                //Emoji alerts
                try
                {
                    // Sounds are disposed inside their own try, so a failure here does not stop
                    // the shared lists from being cleared below; each is set to null after
                    // disposal so a later logout does not dispose it twice.
                    if (AnimationCLS.BombEmojiSounds != null)
                    {
                        AnimationCLS.BombEmojiSounds.Dispose();
                        AnimationCLS.BombEmojiSounds = null;
                    }
                    if (AnimationCLS.CockEmojiSounds != null)
                    {
                        AnimationCLS.CockEmojiSounds.Dispose();
                        AnimationCLS.CockEmojiSounds = null;
                    }
                    if (AnimationCLS.CoinEmojiSounds != null)
                    {
                        AnimationCLS.CoinEmojiSounds.Dispose();
                        AnimationCLS.CoinEmojiSounds = null;
                    }
                    if (AnimationCLS.DogEmojiSounds != null)
                    {
                        AnimationCLS.DogEmojiSounds.Dispose();
                        AnimationCLS.DogEmojiSounds = null;
                    }
                    if (AnimationCLS.GhostEmojiSounds != null)
                    {
                        AnimationCLS.GhostEmojiSounds.Dispose();
                        AnimationCLS.GhostEmojiSounds = null;
                    }
                    if (AnimationCLS.KissEmojiSounds != null)
                    {
                        AnimationCLS.KissEmojiSounds.Dispose();
                        AnimationCLS.KissEmojiSounds = null;
                    }
                    if (AnimationCLS.MoneyMakerEmojiSounds != null)
                    {
                        AnimationCLS.MoneyMakerEmojiSounds.Dispose();
                        AnimationCLS.MoneyMakerEmojiSounds = null;
                    }
                    if (AnimationCLS.RoseEmojiSounds != null)
                    {
                        AnimationCLS.RoseEmojiSounds.Dispose();
                        AnimationCLS.RoseEmojiSounds = null;
                    }
                    if (AnimationCLS.TomatoEmojiSounds != null)
                    {
                        AnimationCLS.TomatoEmojiSounds.Dispose();
                        AnimationCLS.TomatoEmojiSounds = null;
                    }
                    if (AnimationCLS.TurtleEmojiSounds != null)
                    {
                        AnimationCLS.TurtleEmojiSounds.Dispose();
                        AnimationCLS.TurtleEmojiSounds = null;
                    }
                    if (AnimationCLS.WaterEmojiSounds != null)
                    {
                        AnimationCLS.WaterEmojiSounds.Dispose();
                        AnimationCLS.WaterEmojiSounds = null;
                    }
                    if (AnimationCLS.WinnerEmojiSounds != null)
                    {
                        AnimationCLS.WinnerEmojiSounds.Dispose();
                        AnimationCLS.WinnerEmojiSounds = null;
                    }
                    // The loading popup and multi-table references are only dropped, not closed;
                    // ShowGamePageLoading builds a new popup the next time it is needed.
                    if (ModCommon.ObjGamePageLoadingPopup != null)
                    {
                        ModCommon.ObjGamePageLoadingPopup = null;
                    }
                    if (ModCommon.ImplemultiTable != null)
                    {
                        ModCommon.ImplemultiTable = null;
                    }

                }
                catch (Exception ex)
                { }

                // Clearing these lets the next login start with no leftover tournaments, cards,
                // active games or visualizer data.
                RunningTourneyList.Clear();
                App.PlayerCardsList.Clear();
                ActiveGameList.Clear();
                ModCommon.ObjHandVisualizerList.Clear();

            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Press effect: scales the image down by 0.1 over 100 ms and back again, e.g. 1.0 to 0.9
        /// to 1.0. The scale is read first so the image returns to its starting value; being async
        /// void, it cannot be awaited by callers.
        /// </summary>
        public static async void ImageEffect(Xamarin.Forms.Image ObjImage)
        {
            double DefaultScale = ObjImage.Scale;
            await ObjImage.ScaleTo(DefaultScale - 0.1, 100);
            await ObjImage.ScaleTo(DefaultScale, 100);
        }

        /// <summary>
        /// Maps the four CARDDECK setting values to deck prefixes; an unknown value leaves
        /// PlayerCardDeck as it was, which is "d_" until changed.
        /// </summary>
        public static void SetFaceCard()
        {
            try
            {
                if (SettingsImplementationChanges.CARDDECK == "facecards1")
                {
                    PlayerCardDeck = "c_";
                }
                else if (SettingsImplementationChanges.CARDDECK == "facecards2")
                {
                    PlayerCardDeck = "d_";
                }
                else if (SettingsImplementationChanges.CARDDECK == "facecards3")
                {
                    PlayerCardDeck = "e_";
                }
                else if (SettingsImplementationChanges.CARDDECK == "facecards4")
                {
                    PlayerCardDeck = "f_";
                }
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Writes to the console and swallows any exception so diagnostic output never throws into
        /// its caller.
        /// </summary>
        public static void ConsoleWriteLine(string Message)
        {
            try
            {
                Console.WriteLine(Message);
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Creates the loading popup once and reuses it. IsPageOpen is set before PushAsync, so a
        /// second call made while the first is still pushing sees the page as open and does not
        /// push it twice.
        /// </summary>
        public static async Task ShowGamePageLoading()
        {
            try
            {
                if (ObjGamePageLoadingPopup == null)
                {
                    ObjGamePageLoadingPopup = new GamePageLoadingPopup();
                }
                if (!ObjGamePageLoadingPopup.IsPageOpen)
                {
                    ObjGamePageLoadingPopup.IsPageOpen = true;
                    await PopupNavigation.Instance.PushAsync(ObjGamePageLoadingPopup, true);
                }
            }
            catch (Exception ex)
            {
                TraceLog("Error MainLobby-ShowGamePageLoading " + ex.Message);
            }
        }

        /// <summary>
        /// Removes the loading popup only when it exists, is marked open and is still in the popup
        /// stack, so a page already dismissed another way is not removed again; errors go to
        /// TraceLog. IsPageOpen is not reset here, and ShowGamePageLoading pushes again only after
        /// it becomes false.
        /// </summary>
        public static async Task ClosePopupPage()
        {
            try
            {
                if (ObjGamePageLoadingPopup == null)
                {
                    return;
                }
                if (ObjGamePageLoadingPopup.IsPageOpen)
                {
                    if (PopupNavigation.Instance.PopupStack.Contains(ObjGamePageLoadingPopup))
                    {
                        await PopupNavigation.Instance.RemovePageAsync(ObjGamePageLoadingPopup, true);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog("Error MainLobby-ClosePopupPage " + ex.Message);
            }
        }
    }
}
