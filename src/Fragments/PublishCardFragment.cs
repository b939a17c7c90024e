/*
 * Shows a fixed card layout with the screen's title and options menu, and loads no data.
 */
using System;
using System.Text;

using Android.OS;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace FenneVio.Droid.Fragments
{
    public class PublishCardFragment : BaseFragment
    {
        public PublishCardFragment()
        {
            // Required empty public constructor
            RetainInstance = true;
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            Activity.Title = Resources.GetString(Resource.String.publishCard);
            MyActivity.FillTitle();
            HasOptionsMenu = true;
            // The layout is inflated without a parent and returned as is. The host attaches it,
            // and the fragment keeps no reference to the view.
            return inflater.Inflate(Resource.Layout.PublishCardLayout, null);
        }
    }
}
