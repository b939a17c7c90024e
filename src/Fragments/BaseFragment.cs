/*
 * Base class for the app's support fragments. Each time it attaches, it caches the HomeActivity
 * host and that host's two settings objects, and creates a progress dialog bound to that activity.
 * Subclasses call ShowLoading and HideLoading around slow work, and both marshal onto the UI
 * thread. Subclasses must only be hosted by a HomeActivity, because the attach step casts to it.
 */
using System;
using Android.OS;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Content.PM;
using Android.Support.V7.App;
using Android.Support.V4.App;
using FenneVio.Droid.Helpers;
using FenneVio.Droid.Activities;


namespace FenneVio.Droid.Fragments
{
    public class BaseFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Created again on every attach, so it always belongs to the current activity. It is null
        /// until the first attach.
        /// </summary>
        protected ProgressDialog progress;
        public HomeActivity MyActivity;
        public CompanyDynamicSettings DynamicSettings;
        public CompanySettings MySettings;
        public BaseFragment()
        {
            RetainInstance = true;
        }
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        /// <summary>
        /// Runs on every attach, also when a retained fragment joins the activity made after a
        /// rotation, so MyActivity and the dialog belong to the current activity.
        /// </summary>
        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // A direct cast, so attaching to any activity that is not a HomeActivity throws an
            // InvalidCastException.
            MyActivity = (HomeActivity)Activity;
            DynamicSettings = MyActivity.DynamicSettings;
            MySettings = MyActivity.MySettings;
            progress = new ProgressDialog(Activity);
        }
        protected void ShowLoading()
        {
            // Runs on the UI thread so ShowLoading can be called from background work. The title
            // and message are set again on every call.
            Activity.RunOnUiThread(() =>
            {
                progress.SetTitle(Resources.GetString(Resource.String.loading));
                progress.SetMessage(Resources.GetString(Resource.String.pleasewait));
                progress.Show();
            });
        }
        protected void HideLoading()
        {
            MyActivity.RunOnUiThread(() =>
            {
                progress.Dismiss();
            });
        }
    }
}
