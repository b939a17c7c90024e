/*
 * Checks the news and notices lists that the app fetches from the server, and the detail screens
 * they open. A detail opened without a row falls back to the news list. A notice's download opens
 * its file URL, and a notice without one does nothing.
 */
using Android.Device;
using FenneVio.Droid.Activities;
using FenneVio.Droid.Core.Model;
using FenneVio.Droid.DataBase;
using Xunit;

namespace FenneVio.Droid.Tests
{
    public class ListTests : AppTest
    {
        [Fact]
        public void NewsRowsShowPersianDatesAndOpenTheirDetail()
        {
            StartServer();
            StartApp();

            // Row dates are shown in the Persian calendar.
            Assert.Contains("1405/09/19", Do("pick lstMenu 2", "screen"));
            Do("pick recyclerviewlist 2");
            Assert.Equal("افتتاح خط تولید جدید", Text(Resource.Id.txtTitle));
            Assert.Equal("1405/07/13", Text(Resource.Id.txtDate));
            // The detail text must equal the stored news row read with key 3.
            Assert.Equal(LocalNewsDatabase.GetOne(3).Text, Text(Resource.Id.txtText));
        }

        [Fact]
        public void DetailWithoutAKnownRowShowsTheList()
        {
            StartServer();
            StartApp();
            ((HomeActivity)DeviceLoop.Current).ListItemClicked((int)ActionItems.NewsDetail, null);
            // Lets the screen change posted by ListItemClicked run before the title is read.
            Do("wait 0");

            Assert.Equal("اخبار", Text(Resource.Id.lblTitle));
            Assert.Contains("افتتاح خط تولید جدید", Do("screen"));
        }

        [Fact]
        public void AnnouncementDetailDownloadsItsFile()
        {
            StartServer();
            StartApp();

            // The notices list is on the start screen, so no menu pick is needed.
            Do("pick parallaxRecycleView 0");
            Assert.Equal("آگهی دعوت به مجمع عمومی عادی سالیانه", Text(Resource.Id.txtTitle));
            Assert.Equal("1405/09/10", Text(Resource.Id.txtDate));
            // The file URL is absolute and points at the test server.
            Assert.Contains("intent: android.intent.action.VIEW http://127.0.0.1:5080/files/notice-3.pdf", Do("tap btnDownload"));

            Do("pick lstMenu 3");
            var notice = LocalNoticesDatabase.GetAll()[1];
            // A notice with no FileUrl produces no intent, so Do returns an empty string.
            notice.FileUrl = null;
            LocalNoticesDatabase.Update(notice);
            Do("pick parallaxRecycleView 1");
            Assert.Equal("", Do("tap btnDownload"));
        }
    }
}
