using System.Linq;
using torvivex;
using torvivex.UtilityClasses;
using torvivex.ViewModels;
using TorvivexPhone;
using Xunit;

namespace Torvivex.Tests
{
    /// <summary>
    /// The configuration, address and game list that the start loads from the web API, and the
    /// main socket.
    /// </summary>
    [Collection("stand-ins")]
    public class StartupTests
    {
        readonly StandIns standIns;

        public StartupTests(StandIns standIns)
        {
            this.standIns = standIns;
            ModCommon.MainAPIService_URL = standIns.Server.ApiBase;
        }

        [Fact]
        public void LoadDefaults_TakesSocketAndUrlsFromTheEncryptedReply()
        {
            ModCommon.IP_ADDRESS = "";
            Phone.Run(ModCommon.LoadDefaults);

            Assert.True(ModCommon.IsDefaultValuesLoaded);
            Assert.Equal("127.0.0.1", ModCommon.IP_ADDRESS);
            Assert.Equal(standIns.Server.SocketPort, ModCommon.PORT);
            Assert.Equal(standIns.Server.ApiBase, ModCommon.WebAPi);
            Assert.Equal(standIns.Server.ApiBase.TrimEnd('/') + "/myaccount/", ModCommon.BaseURL);
            Assert.Contains(standIns.Server.ApiRequests, r => r.StartsWith("GetClientDetails/TORVIVEX"));
        }

        [Fact]
        public void LoadDefaults_FailedCall_FallsBackToTheDefaults()
        {
            ModCommon.MainAPIService_URL = standIns.Server.ApiBase + "NoSuchService/";
            ModCommon.IP_ADDRESS = "127.0.0.1";
            ModCommon.PORT = 1;
            ModCommon.WebAPi = standIns.Server.ApiBase;

            Phone.Run(ModCommon.LoadDefaults);

            Assert.Equal("203.0.113.10", ModCommon.IP_ADDRESS);
            Assert.Equal(9100, ModCommon.PORT);
            Assert.Equal("https://ws.cardsite.example/WebAPI/serviceapi.aspx/", ModCommon.WebAPi);
            ModCommon.WebAPi = standIns.Server.ApiBase;
        }

        [Fact]
        public void LoadDefaults_ReplyThatIsNotEncrypted_FallsBackButKeepsTheLoadedFlag()
        {
            // GetMyIP answers a plain JSON string, which does not decrypt.
            ModCommon.MainAPIService_URL = standIns.Server.ApiBase + "GetMyIP/";
            ModCommon.IsDefaultValuesLoaded = false;

            Phone.Run(ModCommon.LoadDefaults);

            Assert.True(ModCommon.IsDefaultValuesLoaded);
            Assert.Equal("203.0.113.10", ModCommon.IP_ADDRESS);
            ModCommon.WebAPi = standIns.Server.ApiBase;
        }

        [Fact]
        public void GetMyIPAddress_AndGetGameList_FillTheirFields()
        {
            ModCommon.MyIPAddress = null;
            ModCommon.ObjGameTypeList = null;

            Phone.Run(async () =>
            {
                await ModCommon.GetMyIPAddress();
                await ModCommon.GetGameList();
            });

            Assert.Equal("127.0.0.1", ModCommon.MyIPAddress);
            Assert.NotEmpty(ModCommon.ObjGameTypeList);
            Assert.False(string.IsNullOrEmpty(ModCommon.ObjGameTypeList[0].GameName));
        }

        [Fact]
        public void MainSocket_CarriesCommandsBothWays_AndTraceLogArrivesAsAppsErrorLog()
        {
            var user = new MainUserViewModel { UserEmail = "player@test" };
            string[] received = null;
            user.objAsyncSocketClient.CommandReceived += fields => received = fields;
            Phone.Run(() => user.objAsyncSocketClient.Connect("127.0.0.1", standIns.Server.SocketPort));
            App.objMainUserViewModel = user;
            ModCommon.CurrentDevice = "ANDROID";

            user.objAsyncSocketClient.SendCommand.Execute("CREDITINFO\n");
            ModCommon.TraceLog("Error Test-Socket boom");
            Assert.True(StandIns.Eventually(() => standIns.Server.ReceivedLines.Contains("APPSERRORLOG\tplayer@test\t1\tANDROID- Error Test-Socket boom")));
            Assert.Contains("CREDITINFO", standIns.Server.ReceivedLines);

            standIns.Server.Send("SERVERNOTICE\thello");
            Assert.True(StandIns.Eventually(() => received != null && received[0] == "SERVERNOTICE"));
            Assert.Equal(new[] { "SERVERNOTICE", "hello" }, received);
            user.objAsyncSocketClient.Disconnect();
        }
    }
}
