/*
 * Shows one instrument's last-day trading figures from the market web service and caches them as
 * the single row of a local table. ConfigFragment paints the cached row first, then queues
 * LoadDataFromServer on a pool thread. That method checks the network and the username, fetches
 * the day's trades, picks the row whose InsCode matches the configured one, replaces the cached
 * row and repaints. Painting finds the views and reads the table on the calling thread, and only
 * the text updates are posted to the UI thread. DataLoading stops refreshes from overlapping, and
 * DataLoaded stops reloads once figures are shown.
 */
using System;
using System.Linq;
using System.Text;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;


using System.Threading.Tasks;

using Newtonsoft.Json;
using FenneVio.Droid.DAL;
using FenneVio.Droid.DataBase;
using FenneVio.Droid.Result;
using FenneVio.Droid.Core.Model;
using System.Threading;
using FenneVio.Droid.Connection;
using FenneVio.Droid.com.tsetmc.service;
using System.Data;
using FenneVio.Droid.Core.Calendar;
using FenneVio.Droid.Core.Helpers;
using FenneVio.Droid.Helpers;
using FenneVio.Droid.Core;

namespace FenneVio.Droid.Fragments
{
    public class TSETMCInfoFragment : BaseFragment
    {
        /// <summary>
        /// Set on the UI thread once cached figures are shown, so the first successful display
        /// stops later reloads. A new view clears it.
        /// </summary>
        private bool DataLoaded = false;
        /// <summary>
        /// Set while a server refresh is on its way, so a second call does not start another.
        /// </summary>
        private bool DataLoading = false;

        /// <summary>
        /// Kept so the pool-thread refresh can repaint into the view this fragment inflated.
        /// </summary>
        Android.Views.View view;

        public TSETMCInfoFragment()
        {
            // Required empty public constructor
            RetainInstance = true;
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // Read before any loading, so a hidden fragment defers everything to a later
            // ConfigFragment(true) call.
            var UserField = this.UserVisibleHint;
            Activity.Title = Resources.GetString(Resource.String.aboutMarket);
            MyActivity.FillTitle();
            HasOptionsMenu = true;
            view = inflater.Inflate(Resource.Layout.TSETMCInfoLayout, null);
            // Cleared for each new view, because the figures must be painted into its fresh
            // TextViews.
            DataLoaded = false;
            ConfigFragment(UserField);
            return view;
        }

        public void ConfigFragment(bool visible)
        {
            if (!visible || DataLoaded)
            {
                return;
            }

            // The cached figures go up before the refresh is queued, and they still go up while a
            // refresh is pending.
            LoadDataFromLocal(view);
            if (DataLoading)
            {
                return;
            }
            DataLoading = true;

            ThreadPool.QueueUserWorkItem(async o =>
            {
                ShowLoading();
                try
                {
                    await LoadDataFromServer(view);
                }
                catch (Exception)
                {
                    // A failed refresh keeps the cached figures, as a missing answer does.
                }
                HideLoading();
                // Reset whatever the outcome, so a later visible call can refresh again.
                DataLoading = false;
            });
        }

        private async Task LoadDataFromServer(Android.Views.View view)
        {
            // No connection, no username or an empty answer ends the refresh quietly and leaves
            // the cached figures in place.
            if (!Network.HasActiveInternetConnection(this.Activity))
            {
                return;
            }

            var ws = new FenneVio.Droid.com.tsetmc.service.TsePublicV2();
            var Username = DynamicSettings.TSETMCUsername;
            if(string.IsNullOrEmpty(Username))
            {
                return;
            }
            
            var Password = DynamicSettings.TSETMCPassword;
            var dataSet = ws.TradeLastDay(Username, Password, DynamicSettings.Flow);
            if(dataSet == null || dataSet.Tables.Count == 0)
            {
                return;
            }

            var InsCode = DynamicSettings.InsCode;
            // Builds a DataTable filter of the form InsCode = value, with the configured code
            // unquoted. Only the first matching row is kept.
            var criteria = $"InsCode = {InsCode}";
            var rows = dataSet.Tables[0].Select(criteria, "");
            if (rows.Length > 0)
            {
                var row = rows[0];

                // The table is emptied right before the insert, so it holds this one row, which
                // GetOne later reads.
                LocalTSETMCInfoDatabase.Truncate();
                await LocalTSETMCInfoDatabase.AddAsync(new LocalTSETMCInfo()
                {
                    LVal18AFC = row["LVal18AFC"].ToString(),
                    DEven = row["DEven"].ToString(),
                    ZTotTran = row["ZTotTran"].ToString(),
                    QTotTran5J = row["QTotTran5J"].ToString(),
                    QTotCap = row["QTotCap"].ToString(),
                    InsCode = row["InsCode"].ToString(),
                    LVal30 = row["LVal30"].ToString(),
                    PClosing = row["PClosing"].ToString(),
                    PDrCotVal = row["PDrCotVal"].ToString(),
                    PriceChange = row["PriceChange"].ToString(),
                    PriceMin = row["PriceMin"].ToString(),
                    PriceMax = row["PriceMax"].ToString(),
                    PriceFirst = row["PriceFirst"].ToString(),
                    PriceYesterday = row["PriceYesterday"].ToString(),
                    Last = row["Last"].ToString(),
                    HEven = row["HEven"].ToString(),
                });

                // Repaints from the table just written rather than from row, so the screen shows
                // what is cached. This call runs on the pool thread, which is why the painter
                // posts its UI work.
                LoadDataFromLocal(view);
            }

            var market_depth = ws.BestLimitOneIns(Username, DynamicSettings.TSETMCPassword, DynamicSettings.InsCode);
            if (market_depth != null && market_depth.Tables.Count > 0)
            {
                var best_limit_dt = market_depth.Tables[0];
            }

            var index_price = ws.IndexB1LastDayOneInst(DynamicSettings.TSETMCUsername, DynamicSettings.TSETMCPassword, MySettings.IdxCode, 1);
            if (index_price != null && index_price.Tables.Count > 0)
            {
                var index_b1_dt = index_price.Tables[0];
            }
        }

        /// <summary>
        /// Finds the TextViews and reads the cached row on the caller's thread. With no row it
        /// returns before touching the screen, so DataLoaded stays false.
        /// </summary>
        private void LoadDataFromLocal(Android.Views.View view)
        {
            TextView txtDate = view.FindViewById<TextView>(Resource.Id.txtDate);
            TextView txtVolume = view.FindViewById<TextView>(Resource.Id.txtVolume);
            TextView txtLastPrice = view.FindViewById<TextView>(Resource.Id.txtLastPrice);
            TextView txtLastTradedPrice = view.FindViewById<TextView>(Resource.Id.txtLastTradedPrice);
            TextView txtChangePrice = view.FindViewById<TextView>(Resource.Id.txtChangePrice);
            TextView txtMinPrice = view.FindViewById<TextView>(Resource.Id.txtMinPrice);
            TextView txtMaxPrice = view.FindViewById<TextView>(Resource.Id.txtMaxPrice);
            TextView txtFirstTradedPrice = view.FindViewById<TextView>(Resource.Id.txtFirstTradedPrice);
            TextView txtYesterdayPrice = view.FindViewById<TextView>(Resource.Id.txtYesterdayPrice);

            var TSETMCInfo = LocalTSETMCInfoDatabase.GetOne();
            if (TSETMCInfo == null)
            {
                return;
            }

            var LVal18AFC = TSETMCInfo.LVal18AFC;
            var DEven = TSETMCInfo.DEven;
            var ZTotTran = TSETMCInfo.ZTotTran;
            var QTotTran5J = TSETMCInfo.QTotTran5J;
            var QTotCap = TSETMCInfo.QTotCap;
            var InsCode = TSETMCInfo.InsCode;
            var LVal30 = TSETMCInfo.LVal30;
            var PClosing = TSETMCInfo.PClosing;
            var PDrCotVal = TSETMCInfo.PDrCotVal;
            var PriceChange = TSETMCInfo.PriceChange;
            var PriceMin = TSETMCInfo.PriceMin;
            var PriceMax = TSETMCInfo.PriceMax;
            var PriceFirst = TSETMCInfo.PriceFirst;
            var PriceYesterday = TSETMCInfo.PriceYesterday;
            var Last = TSETMCInfo.Last;
            var HEven = TSETMCInfo.HEven;

            MyActivity.RunOnUiThread(() =>
            {
                // DEven must have at least eight characters and is split 4/2/2, so "12345678"
                // becomes "1234/56/78" before PersianCalender converts it.
                string date = DEven.Substring(0, 4) + "/" + DEven.Substring(4, 2) + "/" + DEven.Substring(6, 2);
                txtDate.Text = PersianCalender.GetPersianDate(date);

                // Only these fields reach the screen; the rest of the cached row is stored but not
                // shown.
                txtVolume.Text = QTotTran5J;
                txtLastPrice.Text = PClosing;
                txtLastTradedPrice.Text = PDrCotVal;
                txtChangePrice.Text = PriceChange;
                txtMinPrice.Text = PriceMin;
                txtMaxPrice.Text = PriceMax;
                txtFirstTradedPrice.Text = PriceFirst;
                txtYesterdayPrice.Text = PriceYesterday;

                // Set inside the post, after the texts are written, so the figures are on screen
                // before later calls skip loading.
                DataLoaded = true;
            });
        }
    }
}
