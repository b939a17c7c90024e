/*
 * Shows news items in a RecyclerView, first from the local news table and then refreshed from the
 * company web service once the fragment is visible. ConfigFragment builds the list and adapter
 * from the cache, then queues LoadDataFromServer on a pool thread. On an OK answer, that method
 * replaces the table and posts LoadDataFromLocal(true) to the UI thread, which refills the same
 * AdapterItems list and notifies the adapter. DataLoading and DataLoaded are read and written from
 * both threads and keep refreshes from overlapping or repeating. Tapping a row passes its LocalId
 * to the activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading.Tasks;

using Android.OS;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

using Android.Graphics;
using Android.Provider;
using FenneVio.Droid.DataBase;
using Newtonsoft.Json;
using FenneVio.Droid.DAL;
using FenneVio.Droid.Result;

using FenneVio.Droid.Adapters.AdapterItems;
using FenneVio.Droid.Adapters.HomeRecyclerView;
using Android.Support.V7.Widget;
using FenneVio.Droid.Core.Model;
using FenneVio.Droid.Core.Calendar;
using System.Threading;
using FenneVio.Droid.Connection;
using FenneVio.Droid.Helpers;
using FenneVio.Droid.Core;

namespace FenneVio.Droid.Fragments
{
    public class NewsFragment : BaseFragment
    {
        /// <summary>
        /// Set only after a server refresh has been applied on the UI thread, so a later
        /// ConfigFragment call with the fragment visible loads again until that happens. A new
        /// view clears it.
        /// </summary>
        private bool DataLoaded = false;
        /// <summary>
        /// Set while a server refresh is on its way, so a second call does not start another.
        /// </summary>
        private bool DataLoading = false;

        Android.Views.View view;

        private RecyclerView mRecyclerView;
        LinearLayoutManager mLayoutManager;
        HomeRecyclerViewAdapter mAdapter;

        List<HomeAdapterItem> AdapterItems;
        HomeRecyclerViewScroller onScrollListener;


        /// <summary>
        /// RetainInstance keeps this object, and with it the two flags, when the activity is
        /// re-created; only the view is rebuilt.
        /// </summary>
        public NewsFragment()
        {
            // Required empty public constructor
            RetainInstance = true;
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // Visibility is read before any loading, so a fragment that is not yet shown builds
            // nothing until ConfigFragment is called again with true.
            var UserField = this.UserVisibleHint;
            Activity.Title = Resources.GetString(Resource.String.youtubeChannel);
            MyActivity.FillTitle();
            HasOptionsMenu = true;
            view = inflater.Inflate(Resource.Layout.NewsLayout, null);
            DataLoaded = false;
            ConfigFragment(UserField);
            return view;
        }

        public void ConfigFragment(bool visible)
        {
            // A hidden fragment returns with nothing built. Once a refresh has landed, later calls
            // keep the list already on screen.
            if (!visible || DataLoaded)
            {
                return;
            }

            //Fill Layout
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerviewlist);
            mLayoutManager = new LinearLayoutManager(base.Activity);
            mRecyclerView.SetLayoutManager(mLayoutManager);
            mRecyclerView.HasFixedSize = true;
            onScrollListener = new HomeRecyclerViewScroller(mLayoutManager);

            mRecyclerView.SetLayoutManager(mLayoutManager);

            AdapterItems = new List<HomeAdapterItem>();
            // The cached rows go up first, creating the adapter that later refreshes notify. This
            // also runs while a refresh is pending, so the pending refresh fills and notifies the
            // new list and adapter.
            LoadDataFromLocal(false);
            if (DataLoading)
            {
                return;
            }
            DataLoading = true;

            // Runs off the UI thread; LoadDataFromServer posts LoadDataFromLocal(true) back to the
            // UI thread.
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
                // Cleared whether the refresh succeeded, threw or was refused, so the next visible
                // call may try again.
                DataLoading = false;
            });
        }

        void LoadDataFromLocal(bool FromServer = false)
        {
            List<LocalNews> dbList = LocalNewsDatabase.GetAll();
            // AdapterItems is cleared and refilled in place. The adapter holds this same list, so
            // NotifyDataSetChanged is enough after a refresh.
            AdapterItems.Clear();
            foreach (var item in dbList)
            {
                var model = new HomeAdapterItem()
                {
                    Id = item.LocalId.ToString(),
                    Heading = item.Title,
                    SubHeading = string.Empty,
                    BottomLeftHeading = PersianCalender.GetStringDate(item.Date, false),
                    ImageId3 = MySettings.CompanyLogo,
                    Data = item
                };
                AdapterItems.Add(model);
            }
            // A refresh reuses the adapter made by the first call and marks the data loaded. A
            // first load creates the adapter, hooks up the click handler and attaches it.
            if (FromServer)
            {
                MyActivity.RunOnUiThread(() =>
                {
                    mAdapter.NotifyDataSetChanged();
                    DataLoaded = true;
                });
            }
            else
            {
                mAdapter = new HomeRecyclerViewAdapter(base.Activity, AdapterItems, LayoutTypes.News);
                mAdapter.ItemClick += listView_ItemClick;
                mRecyclerView.SetAdapter(mAdapter);
            }
        }

        private async Task LoadDataFromServer()
        {
            var res = await RequestResolver<NewsResult>.ResolveUrlAsync(DynamicSettings.CompanyWSUrl + "/Home/LatestNewsGetAll", "", "GET");
            if (res.ResultStatusCode == ResultStatusCodes.OK.GetHashCode())
            {
                var items = res.Data.Data;
                // The table is emptied before the new rows go in, so an OK answer with no items
                // leaves an empty list.
                await LocalNewsDatabase.TruncateAsync();
                if (items != null && items.Count > 0)
                {
                    await LocalNewsDatabase.AddAllAsync(items.Select(S => new LocalNews
                    {
                        Id = S.Id,
                        Title = S.Title,
                        Text = S.Text,
                        Date = S.Date
                    }).ToList());
                }
                MyActivity.RunOnUiThread(() => LoadDataFromLocal(true));
            }
        }

        private void listView_ItemClick(object sender, int position)
        {
            // position indexes AdapterItems, which matches the adapter's rows because both use the
            // same list. Id carries the row's LocalId as text.
            var item = AdapterItems[position];

            var bundle = new Bundle();
            bundle.PutString("Id", item.Id);
            MyActivity.ListItemClicked((int)ActionItems.NewsDetail, bundle);
        }
    }
}
