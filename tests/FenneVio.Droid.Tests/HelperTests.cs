/*
 * Checks the app's helper classes one at a time, mostly by calling them directly. Only the tests
 * that need the current activity, a stored ticket or a running server call StartApp or
 * StartServer. The paths test needs neither, and reads only the per-test HOME set by AppTest.
 */
using System;
using System.IO;
using System.Reflection;
using Android.Device;
using Android.Graphics;
using FenneVio.Droid.Activities;
using FenneVio.Droid.API;
using FenneVio.Droid.Core;
using FenneVio.Droid.Core.Calendar;
using FenneVio.Droid.Core.DataBase;
using FenneVio.Droid.Core.Helpers;
using FenneVio.Droid.Helpers;
using FenneVio.Droid.Result;
using Xunit;

namespace FenneVio.Droid.Tests
{
    public class HelperTests : AppTest
    {
        /// <summary>
        /// Two names share the value 1, so GetEnumAsListItem can be shown throwing
        /// ArgumentException on duplicate values.
        /// </summary>
        enum SharedValue { First = 1, Second = 1 }

        [Fact]
        public void CryptographyMapTurnsDigitsIntoLettersAndBack()
        {
            // The two-argument overload is checked at one point: (4, 0) gives 'T'.
            Assert.Equal('T', CryptographyMap.GetSymbol(4, 0));
            for (var digit = '0'; digit <= '9'; digit++)
            {
                Assert.Equal(digit.ToString(), CryptographyMap.GetDigit(CryptographyMap.GetSymbol(digit)));
                // Casting the char passes its code (48 for '0'), and that value must also map back
                // to the same digit.
                Assert.Equal(digit.ToString(), CryptographyMap.GetDigit(CryptographyMap.GetSymbol((int)digit)));
            }
            // A character that is not a symbol comes back unchanged, as a one-character string.
            Assert.Equal("a", CryptographyMap.GetDigit('a'));
            Assert.Equal("!", CryptographyMap.GetDigit('!'));
            Assert.Contains(CryptographyMap.GetSymbol(4), "TkZpZTkp");
        }

        [Fact]
        public void EnumsListAndParseByName()
        {
            var tabs = typeof(SendStepsEnum.MainTabs).GetEnumAsListItem();
            Assert.Equal("Setting", tabs[4]);
            // A type that is not an enum gives an empty list rather than throwing.
            Assert.Empty(typeof(string).GetEnumAsListItem());
            Assert.Throws<ArgumentException>(() => typeof(SharedValue).GetEnumAsListItem());
            // Names match only exactly: "Report" gives 2, while "3" and the lowercase "report"
            // both give null.
            Assert.Equal(2, "Report".ConvertStringToEnumValue<SendStepsEnum.MainTabs>());
            Assert.Null("3".ConvertStringToEnumValue<SendStepsEnum.MainTabs>());
            Assert.Null("report".ConvertStringToEnumValue<SendStepsEnum.MainTabs>());
            Assert.Equal(6, SendStepsEnum.GetEnumCount(typeof(SendStepsEnum.TotalSendTabs)));
        }

        [Fact]
        public void UserNamesAreLatinLettersForPersianOnes()
        {
            Assert.Equal("vqh", UsernameGenerator.MakeUserName("رضا"));
            // Digits pass through unchanged after the converted letters.
            Assert.Equal("lvdl1002", UsernameGenerator.MakeUserName("مریم1002"));
        }

        [Fact]
        public void NumbersDigestsAndAmountsAreFormatted()
        {
            // The Extended Arabic-Indic digits ۱۲ and the Arabic-Indic digits ٣٤ both become ASCII
            // digits. The space, the letter x and the ٫ sign are kept.
            Assert.Equal("1234 x٫", "۱۲٣٤ x٫".ConvertToGeorgianNumber());
            // The digest is uppercase hex with no separators. This is the MD5 of "1234".
            Assert.Equal("81DC9BDB52D04DC20036DBD8313ED055", "1234".CalculateMD5Hash());
            // Groups of three digits are separated by commas.
            Assert.Equal("1,250,000", Global.GetCurrencyFormat_Old(1250000L, true));
        }

        [Fact]
        public void DatesAreWrittenInThePersianCalendar()
        {
            Assert.Equal("1405/09/19", PersianCalender.GetPersianDate(new DateTime(2026, 12, 10)));
            // The string overload parses a "yyyy/MM/dd" date. 20 March 2024 gives 1403/01/01.
            Assert.Equal("1403/01/01", PersianCalender.GetPersianDate("2024/03/20"));
            // With false, the 9:30 time is dropped and only the date is written.
            Assert.Equal("1405/09/19", PersianCalender.GetStringDate(new DateTime(2026, 12, 10, 9, 30, 0), false));
        }

        [Fact]
        public void WebLayerReportsBadAddressesAndStoppedServers()
        {
            // A path with no host gives the ResolveURLException code in the result instead of
            // throwing.
            var bad = RestRequestResolver<bool>.ResolveUrl("/Home/LatestNewsGetAll");
            Assert.Equal((int)AppResultStatusCodes.ResolveURLException, bad.ResultStatusCode);

            // No server was started in this test, so the fixed port refuses the connection and the
            // result carries NetworkConnectionException with a reason phrase.
            var down = RestRequestResolver<bool>.ResolveUrl("http://127.0.0.1:5080/Home/LatestNewsGetAll");
            Assert.Equal((int)AppResultStatusCodes.NetworkConnectionException, down.ResultStatusCode);
            Assert.False(string.IsNullOrEmpty(down.ReasonPhrase));
        }

        [Fact]
        public void RefusedTicketLogsInAgainWithTheStoredUser()
        {
            StartServer();
            StartApp();
            Do("pick lstMenu 5");
            Login();
            // Replaces the saved ticket with one the server never issued.
            OSDataHandler.SetPreferencesData("Ticket", "stale");

            var result = RequestResolver<BankInfoResult>.ResolveUrl(((HomeActivity)DeviceLoop.Current).GetFullApiUrl("BankInfo/GetInfo"));
            Assert.Equal((int)ResultStatusCodes.TicketNotValid, result.ResultStatusCode);
            // The request still reports TicketNotValid, but afterwards the saved ticket is one the
            // server holds again.
            Assert.True(CompanyServer.Tickets.ContainsKey(OSDataHandler.GetPreferencesData("Ticket")));
        }

        [Fact]
        public void DeviceHelpersReadTheDevice()
        {
            StartServer();
            StartApp();
            var activity = (PureActivity)DeviceLoop.Current;
            // Type.EmptyTypes selects the parameterless private overload, which is then invoked on
            // the current activity.
            var dimension = (string[])typeof(PureActivity).GetMethod("GetScreenDimension", BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes).Invoke(activity, null);

            Assert.Equal(new[] { "1080 px", "1920 px", "4.59 inches" }, dimension);
            Assert.Equal("1.0", activity.AppVersion);
            Assert.NotEqual("Unknown", activity.SerialNumber);
            Assert.True(Permissions.NetworkPermission());
            // The device loop's ratio is 3: 10 dp gives 30 px, and 30 px gives 10 dp.
            Assert.Equal(30, Convertion.ConvertDpToPx(10));
            Assert.Equal(10, Convertion.ConvertPxToDp(30));
            Assert.True(OSDataHandler.IsAppOnForeground(activity));
            Assert.Equal(typeof(MainActivity).FullName, OSDataHandler.GetActivityName());
        }

        [Fact]
        public void FilesLiveInTheAppDataFolder()
        {
            var documents = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "Documents");
            // Both paths are built from the HOME set in the AppTest constructor, with Documents
            // appended.
            Assert.Equal(Path.Combine(documents, "DataBases", GlobalAppInfo.DbFileName), AppInfo.DbFilePath);
            Assert.Equal(Path.Combine(documents, "TaskDatabase.db3"), DatabaseFileHandler.DatabaseFilePath);
        }

        [Fact]
        public void FontsAreReplacedAndMissingFieldsIgnored()
        {
            StartApp();
            // The static field is read whatever its visibility, so the value before and after the
            // override can be compared.
            var field = typeof(Typeface).GetField("MONOSPACE", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            var before = field.GetValue(null);

            FontsOverride.SetDefaultFont(Android.App.Application.Context, "MONOSPACE", "fonts/Vazir.ttf");
            // An unknown field name must not throw. Only the MONOSPACE replacement is asserted.
            FontsOverride.SetDefaultFont(Android.App.Application.Context, "NO_SUCH_FONT", "fonts/Vazir.ttf");
            Assert.NotSame(before, field.GetValue(null));
        }

        [Fact]
        public void UncaughtExceptionsReachTheHandlerAction()
        {
            Java.Lang.Throwable seen = null;
            var handler = new ExceptionHandler { action = (t, e) => seen = e };
            var error = new Java.Lang.Throwable();
            // A null thread is accepted, and the same Throwable instance reaches the action.
            handler.UncaughtException(null, error);
            Assert.Same(error, seen);
        }
    }
}
