/*
 * Base activity that reads device and screen details, colours the status bar, saves a login result
 * locally, installs a home-screen shortcut and hides the soft keyboard. OnCreate runs first: once
 * per process, guarded by a static flag, it attaches global exception handlers. It then builds a
 * CompanySettings object and paints the status bar with its CompanyColor. SetUserData copies a
 * login result onto a LocalUser and awaits LocalUserDatabase to insert a new row or update the
 * existing one.
 */
using System;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Telephony;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Java.Lang;
using FenneVio.Droid.DataBase;
using FenneVio.Droid.Helpers;
using FenneVio.Droid.Result;
using Environment = Android.OS.Environment;
using String = System.String;

namespace FenneVio.Droid.Activities
{
    public class PureActivity : Android.Support.V7.App.AppCompatActivity
    {
        public CompanySettings MySettings;

        public String DeviceName => Build.Model;
        public String DeviceManufacturer => Build.Manufacturer;
        /// <summary>
        /// Reads the http.agent system property and falls back to "Android" both when the property
        /// is absent and when reading it throws.
        /// </summary>
        public String UserAgent
        {
            get
            {
                try
                {
                    return JavaSystem.GetProperty("http.agent", "Android");
                }
                catch (System.Exception)
                {
                    return "Android";
                }
            }
        }

        public String AndroidId => Settings.Secure.GetString(ApplicationContext.ContentResolver, Settings.Secure.AndroidId);
        /// <summary>
        /// Returns the telephony device id only when Permissions.IMEIPermission() reports true, and
        /// otherwise the fixed text "Unknown".
        /// </summary>
        public String SerialNumber => Permissions.IMEIPermission() ? ((TelephonyManager)GetSystemService(TelephonyService)).DeviceId : "Unknown";

        public String AppVersion => PackageManager.GetPackageInfo(PackageName, 0).VersionName;

        /// <summary>
        /// Static, so it lives for the whole process and is shared by every activity derived from
        /// this class.
        /// </summary>
        static bool HandlersAttached;




        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Both handlers are attached once a process, by the first activity, so a new activity
            // instance adds no further subscribers.
            if (!HandlersAttached)
            {
                HandlersAttached = true;
                AppDomain.CurrentDomain.UnhandledException += (s, e) =>
                {
                };

                AndroidEnvironment.UnhandledExceptionRaiser += (s, e) =>
                {
                    // Marking the exception handled tells the Xamarin.Android runtime not to treat
                    // it as fatal and end the process.
                    e.Handled = true;
                };
            }



            // Settings must exist before ChangeStatusBarColor, which reads CompanyColor from them.
            MySettings = new CompanySettings();
            ChangeStatusBarColor(MySettings.CompanyColor);
        }
        
        private void action(Java.Lang.Thread arg1, Java.Lang.Throwable e)
        {

        }

        /// <summary>
        /// Returns width and height in pixels and the diagonal in inches as display strings, with
        /// the diagonal formatted to two decimals.
        /// </summary>
        protected String[] GetScreenDimension()
        {
            DisplayMetrics dm = new DisplayMetrics();
            WindowManager.DefaultDisplay.GetMetrics(dm);
            var width = dm.WidthPixels;
            var height = dm.HeightPixels;
            var DensityDpi = (int)dm.DensityDpi;//160 , 320 ,432
            // Pixels divided by dots per inch give inches; for example, 1080 by 1920 pixels at 480
            // dpi are 2.25 by 4.0 inches.
            var widthInches = (double)width / DensityDpi;
            var heightInches = (double)height / DensityDpi;
            var pow1 = System.Math.Pow(widthInches, 2);
            var pow2 = System.Math.Pow(heightInches, 2);
            var total = pow1 + pow2;
            // Pythagoras on the two sides: sqrt(2.25² + 4.0²) = sqrt(21.0625) ≈ 4.59, shown as
            // "4.59 inches".
            var diag = System.Math.Sqrt(total);
            return new string[3] { Java.Lang.String.ValueOf(width) + " px", Java.Lang.String.ValueOf(height) + " px", String.Format("{0:F2}", diag) + " inches" };
        }

        /// <summary>
        /// Same computation as the string overload, but returns width and height in pixels and the
        /// diagonal in inches as raw numbers, in that order.
        /// </summary>
        protected Double[] GetScreenDimension(Boolean IsDouble)
        {
            DisplayMetrics dm = new DisplayMetrics();
            WindowManager.DefaultDisplay.GetMetrics(dm);
            var width = dm.WidthPixels;
            var height = dm.HeightPixels;
            var DensityDpi = (int)dm.DensityDpi;//160 , 320 ,432
            var widthInches = (double)width / DensityDpi;
            var heightInches = (double)height / DensityDpi;
            var pow1 = System.Math.Pow(widthInches, 2);
            var pow2 = System.Math.Pow(heightInches, 2);
            var total = pow1 + pow2;
            var diag = System.Math.Sqrt(total);
            return new double[3] { width, height, diag };
        }

        protected int GetStatusBarHeight()
        {
            var StatusBarHeight = 0;
            // GetIdentifier returns 0 when the system has no status_bar_height dimension, and the
            // method then returns 0 pixels.
            var resourceId = Resources.GetIdentifier("status_bar_height", "dimen", "android");
            if (resourceId > 0)
            {
                StatusBarHeight = Resources.GetDimensionPixelSize(resourceId);
            }
            return StatusBarHeight;
        }

        /// <summary>
        /// Has no effect below API level 21, where Window.SetStatusBarColor does not exist.
        /// </summary>
        protected void ChangeStatusBarColor(Color color)
        {
            if ((int)Build.VERSION.SdkInt >= 21)//Androdi 5
            {
                // The status bar colour shows only when the window draws system bar backgrounds
                // and the status bar is not translucent, so both flags are set first.
                Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                Window.SetStatusBarColor(color);
            }
        }

        public void Toast(String Reason)
        {
            Android.Widget.Toast.MakeText(ApplicationContext, Reason, ToastLength.Short).Show();
        }

        /// <summary>
        /// A null ExistingUser means there is no local record yet, so a new LocalUser is created
        /// and inserted. Otherwise the given object is overwritten and updated. IsLogin is always
        /// set to true.
        /// </summary>
        public async System.Threading.Tasks.Task SetUserData(LocalUser ExistingUser, TSE_StockHolders_Login_Result users_Temp)
        {
            Boolean NewToDataBase = false;
            if (ExistingUser == null)
            {
                ExistingUser = new LocalUser();
                NewToDataBase = true;
            }
            ExistingUser.StockCode = users_Temp.StockCode;
            ExistingUser.BourseCode = users_Temp.BourseCode;
            ExistingUser.SHName = users_Temp.SHName;
            ExistingUser.SHSurName = users_Temp.SHSurName;
            ExistingUser.ShStockNumber = users_Temp.ShStockNumber;
            ExistingUser.Gender = users_Temp.Gender;
            ExistingUser.SHUserPassword = users_Temp.SHUserPassword;
            ExistingUser.SHEMail = users_Temp.SHEMail;
            ExistingUser.IsLogin = true;


            if (NewToDataBase)
            {
                await LocalUserDatabase.AddAsync(ExistingUser);
            }
            else
            {
                await LocalUserDatabase.UpdateAsync(ExistingUser);
            }

        }

        /// <summary>
        /// Builds a launcher intent for SplashActivity and broadcasts the INSTALL_SHORTCUT action
        /// carrying that intent, a fixed name and an icon resource.
        /// </summary>
        protected void AddShortcut()
        {
            //Adding shortcut for SplashActivity 
            //on Home screen
            Intent shortcutIntent = new Intent(ApplicationContext,
               typeof(SplashActivity));

            shortcutIntent.SetAction(Intent.ActionMain);
            Intent addIntent = new Intent();
            // Passing false for "duplicate" on the broadcast asks the launcher not to add a second
            // copy of the same shortcut.
            addIntent.PutExtra("duplicate", false);
            addIntent.PutExtra(Intent.ExtraShortcutIntent,
                shortcutIntent);
            addIntent.PutExtra(Intent.ExtraShortcutName, "سهامیار نمونه");
            int iconDrawableId = ApplicationContext.Resources.GetIdentifier("@drawable/icon_pridator",
                "drawable", ApplicationContext.PackageName);
            addIntent.PutExtra(Intent.ExtraShortcutIconResource,
                Intent.ShortcutIconResource.FromContext(
                    ApplicationContext, iconDrawableId));

            // Launchers that listen for this action add the shortcut; the broadcast gets no reply,
            // so nothing here confirms that it was added.
            addIntent.SetAction("com.android.launcher.action.INSTALL_SHORTCUT");
            ApplicationContext.SendBroadcast(addIntent);
        }

        /// <summary>
        /// Passes the EditText's window token so the input method knows which window to hide the
        /// keyboard for; flags 0 add no restriction.
        /// </summary>
        public void HideKeyBoard(EditText txt)
        {
            InputMethodManager imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
            imm.HideSoftInputFromWindow(txt.WindowToken, 0);
        }

    }
}
