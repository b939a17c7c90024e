using System.IO;
using Android.App;
using Android.Content;
using Android.OS;
using FenneVio.Droid.DataBase;
using FenneVio.Droid.Helpers;
using FenneVio.Droid.Result;

namespace FenneVio.Droid.Activities
{
    /// <summary>
    /// The start: makes the local tables, stores the company's settings from its server, adds the
    /// home-screen shortcut and opens the main screen, or the update page when an update is
    /// required.
    /// </summary>
    [Activity(Label = "سهامیار نمونه", MainLauncher = true)]
    public class SplashActivity : BaseActivity
    {
        protected override int LayoutResource => Resource.Layout.Splash;

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Directory.CreateDirectory(AppInfo.DbFolderPath);
            BaseModel.db.CreateTables(SQLite.CreateFlags.None, typeof(LocalSetting), typeof(LocalUser), typeof(LocalNews), typeof(LocalNotice),
                typeof(LocalTSETMCInfo), typeof(LocalPersonalInfo), typeof(LocalBankInfo), typeof(LocalBankType), typeof(LocalTotalCardex));

            var setting = LocalSettingDatabase.GetOne();
            var url = $"{Resources.GetString(Resource.String.settings_url)}/Setting/GetInfo?AppId={MySettings.AppId}";
            var result = await RequestResolver<LocalSetting>.ResolveUrlAsync(url);
            if (result.ResultStatusCode == ResultStatusCodes.OK.GetHashCode())
            {
                result.Data.LocalId = setting?.LocalId ?? 0;
                setting = setting == null ? await LocalSettingDatabase.AddAsync(result.Data) : await LocalSettingDatabase.UpdateAsync(result.Data);
            }

            AddShortcut();
            var next = setting?.AndroidUpdateStatus == ResultStatusCodes.UpdateRequired.GetHashCode() ? typeof(UpdateActivity) : typeof(MainActivity);
            StartActivity(new Intent(this, next));
            Finish();
        }
    }
}
