/*
 * Builds the About screen. When the view is created, the host activity's title is set and
 * refreshed, the About layout is inflated, and a single label is filled with a two-line text made
 * from the application name and the running app version.
 */
using System;
using Android.OS;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Content.PM;
using Android.Support.V4.App;
using FenneVio.Droid.Core;
using FenneVio.Droid.Helpers;
using FenneVio.Droid.Activities;

namespace FenneVio.Droid.Fragments
{
    public class AboutUsFragment : BaseFragment
    {
        public AboutUsFragment()
        {
            // Asks the framework to keep this fragment instance across configuration changes
            // instead of recreating it.
            RetainInstance = true;
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            Activity.Title = Resources.GetString(Resource.String.title_activity_aboutus);
            MyActivity.FillTitle();
            HasOptionsMenu = true;

            // The layout is inflated with no parent, so its root layout parameters are not taken
            // from the container.
            View view = inflater.Inflate(Resource.Layout.AboutUsView, null);

            ConfigFragment(view);
            return view;
        }

        void ConfigFragment(View view)
        {
            var lblApp = view.FindViewById<TextView>(Resource.Id.lblApp);
            // The first line puts the application name, with a fixed prefix removed, into a fixed
            // Persian credit sentence. If the name lacks that prefix, it is used unchanged.
            var lblText1 = string.Format("این نرم افزار جهت رفاه سهامداران شرکت {0} توسط شرکت نوآوران نمونه نوشته شده است.", GlobalAppInfo.ApplicationName.Replace("سهامیار ",""));
            lblText1 += "\r\n";
            // The version is read through a cast to PureActivity. The host activity must be one,
            // or this line fails with a null reference.
            lblText1 += string.Format("{0} نسخه {1}", GlobalAppInfo.ApplicationName, (Activity as PureActivity).AppVersion);
            lblApp.Text = lblText1;
        }
    }
}
