/*
 * Shows a fixed form layout. The fragment sets the activity title, refreshes it through
 * MyActivity.FillTitle and turns on its options menu; it loads no data.
 */
using System;
using System.Text;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Support.V4.View;
using Android.Util;

using FenneVio.Droid.Result;
using FenneVio.Droid.DataBase;
using FenneVio.Droid.Connection;
using FenneVio.Droid.Helpers;
using FenneVio.Droid.Core.Calendar;
using FenneVio.Droid.DAL;
using Android.Text;
using FenneVio.Droid.Core;

namespace FenneVio.Droid.Fragments
{
    public class PriorityFormFragment : BaseFragment
    {
        /// <summary>
        /// RetainInstance keeps this fragment object when the activity is re-created; only its view
        /// is inflated again.
        /// </summary>
        public PriorityFormFragment()
        {
            // Required empty public constructor
            RetainInstance = true;

        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            Activity.Title = Resources.GetString(Resource.String.priorityForm);
            MyActivity.FillTitle();
            HasOptionsMenu = true;

            // The layout is inflated without a parent; the host attaches the returned view.
            var view = inflater.Inflate(Resource.Layout.PriorityForm, null);

            return view;
        }
    }
}
