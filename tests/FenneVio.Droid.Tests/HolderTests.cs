/*
 * Covers the holder screens that need a login. Each test starts the server and the app, picks a
 * menu row (4 personal info, 5 bank info, 6 bank change, 7 password, 8 ledger) and logs in. It
 * then checks the screen, the saved preferences, the local tables and the server stub's static
 * Tickets and BankChangeRequests.
 */
using System.Linq;
using Android.Device;
using Android.Widget;
using FenneVio.Droid.Core;
using FenneVio.Droid.DataBase;
using FenneVio.Droid.Helpers;
using Xunit;

namespace FenneVio.Droid.Tests
{
    public class HolderTests : AppTest
    {
        void OpenLoggedIn(int menuRow, string name = "رضا", string code = "1001", string password = "1234")
        {
            StartServer();
            StartApp();
            Do($"pick lstMenu {menuRow}");
            Login(name, code, password);
        }

        [Fact]
        public void HolderScreenAsksForLoginAndOpensAfterIt()
        {
            StartServer();
            StartApp();
            Do("pick lstMenu 4");

            // A wrong password shows a toast and leaves the login form, with btnLogin, on screen.
            Assert.Contains("toast: اطلاعات وارد شده صحیح نمی باشد", Login(password: "9999"));
            Assert.NotNull(View<Button>(Resource.Id.btnLogin));
            // The code and password typed in Persian digits still log in, and the stored username
            // combines the name's letters with the code 1001.
            Login(code: "۱۰۰۱", password: "۱۲۳۴");
            Assert.Equal("احمدی", Text(Resource.Id.txtSHSurName));
            Assert.Equal("vqh1001", OSDataHandler.GetPreferencesData("Username"));
            Assert.True(LocalUserDatabase.GetOne().IsLogin);
        }

        [Fact]
        public void PersonalInfoShowsTheHolderOwnData()
        {
            OpenLoggedIn(4, "مریم", "1002", "5678");

            Assert.Equal("1002", Text(Resource.Id.txtStockCode));
            Assert.Equal("زن", Text(Resource.Id.txtSHGender));
            Assert.Equal("حقیقی", Text(Resource.Id.txtSHType));

            // With the stored users deleted, reopening row 4 must still show this holder's stock
            // code.
            BaseModel.db.DeleteAll<LocalUser>();
            Do("pick lstMenu 4");
            Assert.Equal("1002", Text(Resource.Id.txtStockCode));
        }

        [Fact]
        public void BankInfoShowsTheAccount()
        {
            OpenLoggedIn(5);

            Assert.Equal("بانک ملت", Text(Resource.Id.txtHesaban));
            Assert.Equal("1234567890", Text(Resource.Id.txtShomareHesab));
        }

        [Fact]
        public void BankChangeRequestIsCheckedThenSent()
        {
            OpenLoggedIn(6);
            // The mobile number comes pre-filled from the server data, so it has to be cleared
            // below to reach its check.
            Assert.Equal("09121234567", Text(Resource.Id.txtSHMobileNumber));

            // The checks run in order: bank, then account number, then mobile. Each missing value
            // stops the submit with its own message.
            Do("tap btnSubmit");
            Assert.Equal("نام بانک را انتخاب نمایید.", Text(Resource.Id.txtResult));
            Do("pick spinnerNumbers 3");
            View<EditText>(Resource.Id.txtSHAcountNumber).Text = string.Empty;
            Do("tap btnSubmit");
            Assert.Equal("شماره حساب را وارد نمایید.", Text(Resource.Id.txtResult));
            View<EditText>(Resource.Id.txtSHMobileNumber).Text = string.Empty;
            Do("type txtSHAcountNumber 5555");
            Do("tap btnSubmit");
            Assert.Equal("شماره موبایل را وارد نمایید.", Text(Resource.Id.txtResult));
            Do("type txtSHMobileNumber 09350000000", "tap btnSubmit");

            Assert.Equal("اطلاعات با موفقیت ارسال گردید.", Text(Resource.Id.txtResult));
            // Single proves that the three refused submits never posted. Picking spinner row 3
            // sent BankId 3.
            var request = CompanyServer.BankChangeRequests.Single();
            Assert.Equal(3, request.BankId);
            Assert.Equal("5555", request.AccountNumber);
        }

        [Fact]
        public void ChangePasswordChecksTheRepeatAndTheOldPassword()
        {
            OpenLoggedIn(7);

            // The mismatched repeat is refused before any request is made.
            Do("type txtOldPassword 1234", "type txtPassword 4321", "type txtRePassword 4322", "tap btnChangePassword");
            Assert.Equal("رمز عبور و تکرار آن یکسان نیستند.", Text(Resource.Id.txtResult));
            // "done" on the repeat field submits as well. Old password 1111 gets the server's code
            // 17 phrase as a toast.
            Assert.Contains("toast: کلمه عبور فعلی اشتباه است", Do("type txtRePassword 4321", "type txtOldPassword 1111", "done txtRePassword"));
            Do("type txtOldPassword 1234", "tap btnChangePassword");

            Assert.Equal("تغییر رمز عبور با موفقیت انجام گردید.", Text(Resource.Id.txtResult));
            // The saved password is the MD5 hex of the new one, not the plain text.
            Assert.Equal("4321".CalculateMD5Hash(), OSDataHandler.GetPreferencesData("Password"));
            Assert.True(CompanyServer.Tickets.ContainsKey(OSDataHandler.GetPreferencesData("Ticket")));
            // The password change leaves a single stored user row.
            Assert.Equal(1, BaseModel.db.Table<LocalUser>().Count());
            // Stops the server partway through the test. Server is nulled so that xUnit's own
            // Dispose does not stop it again.
            Dispose();
            Server = null;
            Assert.Contains("toast: ارتباط با سرور برقرار نشد.", Do("type txtOldPassword 4321", "tap btnChangePassword"));
        }

        [Fact]
        public void LedgerShowsHeadersRunningBalanceAndTotals()
        {
            OpenLoggedIn(8);
            var screen = Do("screen");

            // Counting the pieces from Split minus one gives the number of times the header text
            // occurs: 2.
            Assert.Equal(2, screen.Split("شماره مدرک").Length - 1);
            Assert.Contains("[7] - LinearLayout bg=#D3D3D3", screen);
            Assert.Contains("01/04/15", screen);
            Assert.Contains("10400", screen);
            // 13,900 debit minus 3,500 credit gives the 10,400 remainder, which also appears
            // unformatted as a balance in the rows.
            Assert.Equal("13,900", Text(Resource.Id.txtSumBed));
            Assert.Equal("3,500", Text(Resource.Id.txtSumBes));
            Assert.Equal("10,400", Text(Resource.Id.txtSumRem));
            // The seven ledger rows are also saved in the local table.
            Assert.Equal(7, LocalTotalCardexesDatabase.GetAll().Count);
        }
    }
}
