/*
 * Lists announcements: it shows the rows cached in LocalNoticesDatabase at once, then fetches the
 * latest notices from the company web service on a pool thread, replaces the cache with them and
 * redraws the list. ConfigFragment builds the list only when the page is visible and not yet
 * loaded, so a tab host can call it again on selection without repeating work, and DataLoading
 * keeps two refreshes from overlapping. LoadDataFromLocal creates the adapter on the local pass
 * and, after a server load, only notifies it and marks the data loaded. A tapped row hands its id
 * to the activity to open the detail page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FenneVio.Droid.Adapters;
using FenneVio.Droid.Adapters.AdapterItems;
using FenneVio.Droid.Adapters.HomeRecyclerView;
using FenneVio.Droid.Core;
using FenneVio.Droid.DataBase;
using FenneVio.Droid.Helpers;
using FenneVio.Droid.Result;
using System.Threading;
using FenneVio.Droid.Core.Calendar;
using FenneVio.Droid.Core.Model;

namespace FenneVio.Droid.Fragments
{
    public class AnnouncementsFragment : BaseFragment
    {
        /// <summary>
        /// Turns true only once a server refresh has been drawn; a view showing just the cached
        /// rows stays unloaded, so the next ConfigFragment call builds it again.
        /// </summary>
        bool DataLoaded = false;
        bool DataLoading = false;

        View view;

        RecyclerView mRecyclerView;
        LinearLayoutManager mLayoutManager;
        HomeRecyclerViewAdapter mAdapter;
        List<HomeAdapterItem> AdapterItems;
        HomeRecyclerViewScroller onScrollListener;

        public AnnouncementsFragment()
        {
            // The instance outlives configuration changes, so its fields, DataLoading among them,
            // carry over to the next OnCreateView.
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // Read before the view is set up; a page the ViewPager has not shown yet reports false
            // and is built later through a ConfigFragment(true) call. Outside a pager the hint
            // defaults to true.
            var visible = UserVisibleHint;

            Activity.Title = Resources.GetString(Resource.String.Announcements);
            MyActivity.FillTitle();

            HasOptionsMenu = true; // Refresh MenuItems
            view = inflater.Inflate(Resource.Layout.Announcements, null);
            // A new view, also one that a retained fragment makes again, holds no list yet.
            DataLoaded = false;
            ConfigFragment(visible);
            return view;
        }

        public void ConfigFragment(bool visible)
        {
            if (!visible || DataLoaded)
            {
                return;
            }

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.parallaxRecycleView);
            mLayoutManager = new LinearLayoutManager(this.Activity);
            mRecyclerView.SetLayoutManager(mLayoutManager);
            mRecyclerView.HasFixedSize = true;
            onScrollListener = new HomeRecyclerViewScroller(mLayoutManager);
            mRecyclerView.SetLayoutManager(mLayoutManager);
            AdapterItems = new List<HomeAdapterItem>();

            LoadDataFromLocal();
            // A refresh already on its way fills this list too.
            if (DataLoading)
            {
                return;
            }
            DataLoading = true;
            // The async lambda returns to the pool at its first await; DataLoading is cleared only
            // after the fetch and HideLoading are done, whether the fetch succeeded or threw.
            ThreadPool.QueueUserWorkItem(async o =>
            {
                ShowLoading();
                try
                {
                    await LoadDataFromServer();
                }
                catch (Exception)
                {
                    // A failed refresh keeps the cached list, as a refused one does.
                }
                HideLoading();
                DataLoading = false;
            });
        }

        /// <summary>
        /// With FromServer false a new adapter is built over AdapterItems and attached; with true
        /// the same list object is refilled in place, so the existing adapter only needs
        /// NotifyDataSetChanged. Example: three cached notices give three items, each carrying its
        /// row's LocalId as Id.
        /// </summary>
        private void LoadDataFromLocal(bool FromServer = false)
        {
            var items = LocalNoticesDatabase.GetAll();

            AdapterItems.Clear();

            foreach (var item in items)
            {
                var adapter_item = new HomeAdapterItem()
                {
                    Id = item.LocalId.ToString(),
                    Heading = item.Title,
                    SubHeading = string.Empty,
                    BottomLeftHeading = PersianCalender.GetStringDate(item.Date, false),
                    ImageId3 = MySettings.CompanyLogo,
                    Data = item
                };
                AdapterItems.Add(adapter_item);
            }

            if (FromServer)
            {
                // The notify and the flag are posted together, so DataLoaded turns true only once
                // the refreshed rows are on screen.
                MyActivity.RunOnUiThread(() =>
                {
                    mAdapter.NotifyDataSetChanged();
                    DataLoaded = true;
                });
            }
            else
            {
                mAdapter = new HomeRecyclerViewAdapter(this.Activity, AdapterItems, LayoutTypes.Announcements);
                mAdapter.ItemClick += listView_ItemClick;
                mRecyclerView.SetAdapter(mAdapter);
            }
        }

        private async Task LoadDataFromServer()
        {
            var result = await FenneVio.Droid.Helpers.RequestResolver<NoticesResult>.ResolveUrlAsync($"{DynamicSettings.CompanyWSUrl}/Home/LatestNoticesGetAll");
            // Any status other than OK leaves both the cache and the shown list as they were.
            if (result.ResultStatusCode == ResultStatusCodes.OK.GetHashCode())
            {
                var items = result.Data.Data;

                // The table is emptied even when the reply holds no items, so an empty reply
                // clears the list on the redraw.
                await LocalNoticesDatabase.TruncateAsync();
                if (items != null && items.Count > 0)
                    await LocalNoticesDatabase
                        .AddAllAsync(items.Select(S => new LocalNotice()
                        {
                            Id = S.Id,
                            Title = S.Title,
                            FileUrl = S.FileUrl,
                            Date = S.Date
                        })
                        .ToList());

                // The list that the adapter shows is refilled on the UI thread only.
                MyActivity.RunOnUiThread(() => LoadDataFromLocal(true));
            }
        }

        private void listView_ItemClick(object sender, int position)
        {
            // position indexes AdapterItems, the same list object the adapter draws, so the two
            // stay in step after a refill.
            var Item = AdapterItems[position];

            Bundle bundle = new Bundle();
            bundle.PutString("Id", Item.Id);

            MyActivity.ListItemClicked((int)ActionItems.AnnouncementDetail, bundle);
        }
    }
}
