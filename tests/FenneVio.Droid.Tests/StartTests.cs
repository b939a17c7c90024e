/*
 * xUnit tests that start a local server and then the app, and check the current activity, the rows
 * kept in local tables and the text on screen. Each test calls StartServer before StartApp. Only
 * the update test passes its own data file. The others use the default server data.
 */
using System.IO;
using FenneVio.Droid.Activities;
using FenneVio.Droid.DataBase;
using Android.Device;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenneVio.Droid.Tests
{
    public class StartTests : AppTest
    {
        [Fact]
        public void StartStoresTheSettingsAndOpensTheHomeTabs()
        {
            StartServer();
            StartApp();

            Assert.IsType<MainActivity>(DeviceLoop.Current);
            Assert.Equal("http://127.0.0.1:5080", LocalSettingDatabase.GetOne().CompanyWSUrl);
            // The home start is also expected to broadcast a launcher shortcut install.
            Assert.Contains(DeviceLoop.Printed, line => line.StartsWith("broadcast: com.android.launcher.action.INSTALL_SHORTCUT"));
            Assert.Contains("آگهی دعوت به مجمع عمومی عادی سالیانه", Do("screen"));
        }

        [Fact]
        public void StartKeepsOneSettingRowAndGoesOnWithItWhenTheServerIsDown()
        {
            StartServer();
            StartApp();
            // A second start on the same data must not add a second LocalSetting row. The count
            // check below relies on this.
            StartApp();
            // After this the server is gone. The third start must go on from the stored setting
            // alone and still reach MainActivity.
            Dispose();
            Server = null;
            StartApp();

            Assert.IsType<MainActivity>(DeviceLoop.Current);
            Assert.Equal(1, BaseModel.db.Table<LocalSetting>().Count());
            Assert.Equal("http://127.0.0.1:5080", LocalSettingDatabase.GetOne().CompanyWSUrl);
        }

        [Fact]
        public void RequiredUpdateOpensTheUpdatePage()
        {
            var data = JObject.Parse(File.ReadAllText("ServerData.json"));
            // The first Settings entry is changed in memory only. The test expects this status to
            // lead to UpdateActivity.
            data["Settings"][0]["AndroidUpdateStatus"] = 454;
            // The edited data goes to a temp file so ServerData.json stays unchanged for the other
            // tests.
            var file = Path.GetTempFileName();
            File.WriteAllText(file, data.ToString());
            StartServer(file);
            StartApp();

            Assert.IsType<UpdateActivity>(DeviceLoop.Current);
            Assert.Contains("نسخه جدید", Do("screen"));
        }

        [Fact]
        public void ChosenTabLoadsItsPage()
        {
            StartServer();
            StartApp();
            // News is not loaded at start. Picking tab 1 below must fill the table with exactly
            // three rows.
            Assert.Empty(LocalNewsDatabase.GetAll());

            Assert.Contains("افتتاح خط تولید جدید", Do("pick tabs 1", "screen"));
            Assert.Equal(3, LocalNewsDatabase.GetAll().Count);
        }

        [Fact]
        public void MarketFiguresComeFromTsetmcAndAreKept()
        {
            StartServer();
            StartApp();

            Assert.Equal("3250", Text(Resource.Id.txtLastPrice));
            Assert.Equal("1405/09/22", Text(Resource.Id.txtDate));
            // The stock figures must also be kept locally under this InsCode.
            Assert.Equal("51617145873056483", LocalTSETMCInfoDatabase.GetOne().InsCode);
        }

        [Fact]
        public void AboutUsShowsTheAppNameAndVersion()
        {
            StartServer();
            StartApp();

            Assert.Contains("سهامیار نمونه نسخه 1.0", Do("pick lstMenu 9", "screen"));
        }

        [Fact]
        public void PublishCardPageShowsItsTitleAndText()
        {
            StartServer();
            StartApp();

            Assert.Contains("برگه سهام", Do("pick lstMenu 10", "screen"));
            Assert.Equal("صدور برگه سهام", Text(Resource.Id.lblTitle));
        }

        [Fact]
        public void PriorityFormPageShowsItsTitleAndText()
        {
            StartServer();
            StartApp();

            Assert.Contains("حق تقدم", Do("pick lstMenu 11", "screen"));
            Assert.Equal("فرم حق تقدم", Text(Resource.Id.lblTitle));
        }
    }
}
