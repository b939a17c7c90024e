/*
 * Shows one cached news item, chosen by the "Id" argument, with its title, Persian-calendar date
 * and body text. ConfigFragment checks the arguments and the id, ShowNews loads the row from
 * LocalNewsDatabase, and any missing piece sends the user back to a fresh news list through
 * ShowParent.
 */
using System;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FenneVio.Droid.Core;
using FenneVio.Droid.Result;
using FenneVio.Droid.DataBase;
using Android.Graphics;
using Android.Views.InputMethods;
using FenneVio.Droid.Helpers;
using FenneVio.Droid.Adapters;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Support.V4.App;
using FenneVio.Droid.Core.Calendar;

namespace FenneVio.Droid.Fragments
{
    public class NewsDetailFragment : BaseFragment
    {
        View view;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            Activity.Title = Resources.GetString(Resource.String.NewsDetail);
            MyActivity.FillTitle();

            HasOptionsMenu = true; // Refresh MenuItems
            view = inflater.Inflate(Resource.Layout.NewsDetail, null);
            ConfigFragment();
            return view;
        }

        private void ConfigFragment()
        {
            Bundle arg = Arguments;
            if (arg == null)
            {
                ShowParent();
                return;
            }

            // GetString returns the empty default when the key is absent, and the next check
            // treats that like no arguments.
            string id = arg.GetString("Id", string.Empty);
            if (string.IsNullOrEmpty(id))
            {
                ShowParent();
                return;
            }

            ShowNews(id);
        }

        private void ShowNews(string Id)
        {
            // An id that is not a whole number makes Convert.ToInt32 throw; a numeric id with no
            // row goes back to the list.
            var item = LocalNewsDatabase.GetOne(Convert.ToInt32(Id));
            if (item == null)
            {
                ShowParent();
                return;
            }

            var txtTitle = view.FindViewById<TextView>(Resource.Id.txtTitle);
            var txtDate = view.FindViewById<TextView>(Resource.Id.txtDate);
            var txtText = view.FindViewById<TextView>(Resource.Id.txtText);

            txtTitle.Text = item.Title;
            txtDate.Text = PersianCalender.GetPersianDate(item.Date);
            txtText.Text = item.Text;
        }

        /// <summary>
        /// Replaces content_frame without adding to the back stack, so the detail page is not kept
        /// behind the list.
        /// </summary>
        private void ShowParent()
        {
            var fr = new NewsFragment();
            MyActivity
                        .SupportFragmentManager
                        .BeginTransaction()
                        .Replace(Resource.Id.content_frame, fr)
                        .Commit();
        }
    }
}
