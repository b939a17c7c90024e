/*
 * Shows a ledger of share transactions as a table with a running balance, plus totals of Income,
 * Outgo and their difference. ConfigFragment runs for every new view. It paints the cached rows
 * from the local table, then queues LoadDataFromServer on a pool thread. That method fetches the
 * ledger for the stored user's StockCode, replaces or extends the table and posts
 * LoadDataFromLocal(true) to the UI thread. LoadDataFromLocal refills the shared AdapterItems list
 * and notifies the adapter. No flag stops refreshes from overlapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using FenneVio.Droid.DataBase;
using Newtonsoft.Json;
using FenneVio.Droid.DAL;
using FenneVio.Droid.Result;
using Android.Support.V7.Widget;

using FenneVio.Droid.Adapters.AdapterItems;
using FenneVio.Droid.Adapters.HomeRecyclerView;
using FenneVio.Droid.Core.Model;
using FenneVio.Droid.Core.Calendar;
using System.Threading;
using FenneVio.Droid.Connection;
using FenneVio.Droid.Helpers;
using System.Threading.Tasks;
using FenneVio.Droid.Core;

namespace FenneVio.Droid.Fragments
{
    public class TotalCardexFragment : BaseFragment
    {
        HorizontalScrollView hScrollView;
        private RecyclerView mRecyclerView;
        LinearLayoutManager mLayoutManager;
        HomeRecyclerViewAdapter mAdapter;

        List<HomeAdapterItem> AdapterItems;
        HomeRecyclerViewScroller onScrollListener;
        TextView txtSumBed;
        TextView txtSumBes;
        TextView txtSumRem;

        public TotalCardexFragment()
        {
            // Required empty public constructor
            RetainInstance = true;
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            Activity.Title = Resources.GetString(Resource.String.totalCardex);
            MyActivity.FillTitle();
            HasOptionsMenu = true;
            var view = inflater.Inflate(Resource.Layout.TotalCardexLayout, null);
            ConfigFragment(view);
            return view;
        }

        void ConfigFragment(Android.Views.View view)
        {
            hScrollView = view.FindViewById<HorizontalScrollView>(Resource.Id.hScrollView);
            txtSumBed = view.FindViewById<TextView>(Resource.Id.txtSumBed);
            txtSumBes = view.FindViewById<TextView>(Resource.Id.txtSumBes);
            txtSumRem = view.FindViewById<TextView>(Resource.Id.txtSumRem);

            //Fill Layout
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerviewlist);
            mLayoutManager = new LinearLayoutManager(base.Activity);
            mRecyclerView.SetLayoutManager(mLayoutManager);
            mRecyclerView.HasFixedSize = true;
            onScrollListener = new HomeRecyclerViewScroller(mLayoutManager);

            mRecyclerView.SetLayoutManager(mLayoutManager);

            AdapterItems = new List<HomeAdapterItem>();
            // The cached ledger is painted and the adapter created before the refresh starts.
            LoadDataFromLocal(false);

            ThreadPool.QueueUserWorkItem(async o =>
            {
                ShowLoading();
                try
                {
                    await LoadDataFromServer();
                }
                catch (Exception)
                {
                    // A failed refresh keeps the cached ledger, as a refused one does.
                }
                // The spinner is hidden whether the refresh worked or threw.
                HideLoading();
            });
        }

        void LoadDataFromLocal(bool FromServer = false)
        {
            // The totals and the running balance start at zero on every call, because the whole
            // list is rebuilt from the table.
            decimal SumBed = 0, SumBes = 0, SumRem = 0;
            var dbList = LocalTotalCardexesDatabase.GetAll();
            long remaind = 0;
            int rown = 1;
            int i = 0;
            AdapterItems.Clear();

            foreach (var item in dbList)
            {
                // A header row of fixed labels comes before every sixth entry. With 13 stored
                // rows, headers land before entries 0, 6 and 12, giving 16 list rows with header
                // Ids "0", "-6" and "-12".
                if (i % 6 == 0)
                {
                    AdapterItems.Add(new HomeAdapterItem
                    {
                        Id = (-i).ToString(),
                        Heading = "تاريخ",
                        SubHeading = "خرید",
                        TopLeftHeading = "فروش",
                        BottomLeftHeading = "مانده",
                        Heading2 = "شماره مدرک",
                        SubHeading2 = "نوع انتقال",
                        TopLeftHeading2 = "مبلغ یک سهم",
                        BottomLeftHeading2 = "ردیف",
                        IsHeader = true
                    });
                }

                i++;

                // remaind is the running balance after this row: Income minus Outgo, with nulls
                // counted as zero. Rows of 500 in and then 200 out show 500 and then 300.
                remaind += item.Income.GetValueOrDefault() - item.Outgo.GetValueOrDefault();
                SumBed += (decimal)item.Income.GetValueOrDefault();
                SumBes += (decimal)item.Outgo.GetValueOrDefault();
                SumRem = SumBed - SumBes;

                string TRNS_DOC_DATE = string.Empty;
                // The stored date must have at least eight characters. It loses its first two, and
                // the next six are split 2/2/2, so "12345678" shows as "34/56/78".
                if (!string.IsNullOrEmpty(item.TRNS_DOC_DATE))
                {
                    TRNS_DOC_DATE = item.TRNS_DOC_DATE.Remove(0, 2);
                    TRNS_DOC_DATE = TRNS_DOC_DATE.Substring(0, 2) + "/" + TRNS_DOC_DATE.Substring(2, 2) + "/" + TRNS_DOC_DATE.Substring(4, 2);
                }

                var model = new HomeAdapterItem()
                {
                    Id = item.LocalId.ToString(),
                    Heading = TRNS_DOC_DATE,
                    SubHeading = item.Income == null ? "0" : Global.GetCurrencyFormat_Old(item.Income.Value, true),
                    TopLeftHeading = item.Outgo == null ? "0" : Global.GetCurrencyFormat_Old(item.Outgo.Value, true),
                    BottomLeftHeading = remaind.ToString(),
                    Heading2 = item.TRNS_DOC_CODE,
                    SubHeading2 = item.Description,
                    TopLeftHeading2 = item.Amnt == null ? "0" : Global.GetCurrencyFormat_Old(item.Amnt.Value, true),
                    BottomLeftHeading2 = (rown++).ToString(),
                    ImageId3 = MySettings.CompanyLogo,
                    Data = item
                };
                AdapterItems.Add(model);
            }

            // Zero is written as "0" because "#,#" formats zero as an empty string. The difference
            // is shown as its absolute value, so 200 in and 500 out shows 300.
            MyActivity.RunOnUiThread(() =>
            {
                txtSumBed.Text = SumBed == 0 ? "0" : SumBed.ToString("#,#");
                txtSumBes.Text = SumBes == 0 ? "0" : SumBes.ToString("#,#");
                txtSumRem.Text = SumRem == 0 ? "0" : (Math.Abs(SumRem)).ToString("#,#");
            });

            // A refresh only notifies the existing adapter, which already holds AdapterItems. A
            // first load creates and attaches the adapter.
            if (FromServer)
            {
                MyActivity.RunOnUiThread(() =>
                {
                    mAdapter.NotifyDataSetChanged();
                });
            }
            else
            {
                mAdapter = new HomeRecyclerViewAdapter(base.Activity, AdapterItems, LayoutTypes.Portfolio);
                mRecyclerView.SetAdapter(mAdapter);
            }

            // The scroll is posted 100 ms later so that it runs after the rebuilt table has been
            // laid out.
            hScrollView.PostDelayed(() => ScrollToRight(), 100);
        }

        private void ScrollToRight()
        {
            hScrollView.FullScroll(FocusSearchDirection.Right);
        }

        private async Task LoadDataFromServer()
        {
            // The stored user's StockCode is appended to the URL that MainActivity.GetFullApiUrl
            // builds.
            var url = ((MainActivity)Activity).GetFullApiUrl("/Portfolio/GetAll");

            var user = await LocalUserDatabase.GetOneAsync();
            url += string.Format("&StockCode={0}", user.StockCode);

            var res = await RequestResolver<TotalCardexResult>.ResolveUrlAsync(url, "", "GET");
            if (res.ResultStatusCode == ResultStatusCodes.OK.GetHashCode())
            {
                var items = res.Data.Data;

                // The table is cleared only when the answer has rows and something was already
                // shown. An empty answer keeps the cache, and an empty cache is simply filled.
                if (items.Count > 0 && AdapterItems.Count > 0)
                    await LocalTotalCardexesDatabase.TruncateAsync();
                
                // This runs even when items is empty, and then adds nothing.
                await LocalTotalCardexesDatabase.AddAllAsync(items.Select(S => new LocalTotalCardex
                {
                    PortFolioType = S.PortFolioType,
                    CntId = S.CntId,
                    TRNS_DOC_CODE = S.TRNS_DOC_CODE,
                    Description = S.Description,
                    Amnt = S.Amnt,
                    TRNS_DOC_DATE = S.TRNS_DOC_DATE,
                    Income = S.Income,
                    Outgo = S.Outgo
                }).ToList());
                // The list that the adapter shows is refilled on the UI thread only.
                MyActivity.RunOnUiThread(() => LoadDataFromLocal(true));
            }
        }
    }
}
