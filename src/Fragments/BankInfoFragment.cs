/*
 * Shows the bank name and account number held in LocalBankInfosDatabase, then refreshes that
 * single cached record from the server. ConfigFragment draws the cached record first and queues
 * LoadDataFromServer on a pool thread, which asks BankInfo/GetInfo for the user's StockCode,
 * replaces the table with the reply and draws again. FillView writes the text views through
 * RunOnUiThread, so it can be called from either thread.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FenneVio.Droid.Core.Calendar;
using FenneVio.Droid.DataBase;
using FenneVio.Droid.Helpers;
using FenneVio.Droid.Result;
using System.Threading;

namespace FenneVio.Droid.Fragments
{
    public class BankInfoFragment : BaseFragment
    {
        public BankInfoFragment()
        {
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            Activity.Title = Resources.GetString(Resource.String.BankInfo);
            MyActivity.FillTitle();

            HasOptionsMenu = true;
            var view = inflater.Inflate(Resource.Layout.BankInfo, null);
            ConfigFragment(view);
            return view;
        }

        private void ConfigFragment(View view)
        {
            LoadDataFromLocal(view);
            ThreadPool.QueueUserWorkItem(async o =>
            {
                // Any exception from the fetch is caught below, so HideLoading always runs after
                // ShowLoading.
                ShowLoading();
                try
                {
                    await LoadDataFromServer(view);
                }
                catch (Exception)
                {
                    // A failed refresh keeps the cached account, as a refused one does.
                }
                HideLoading();
            });
        }

        private void LoadDataFromLocal(View view, bool FromServer = false)
        {
            // Null before the first successful fetch; FillView then shows both fields as empty
            // text.
            var item = LocalBankInfosDatabase.GetOne();
            FillView(view, item, FromServer);
        }

        private async Task LoadDataFromServer(View view)
        {
            string url = MyActivity.GetFullApiUrl("BankInfo/GetInfo");
            var user = await LocalUserDatabase.GetOneAsync();
            // A null user row throws NullReferenceException here, which ConfigFragment's catch
            // absorbs, leaving the cached view in place.
            url += $"&StockCode={user.StockCode}";

            var result = await Helpers.RequestResolver<BankInfoResult>.ResolveUrlAsync(url);
            if (result.ResultStatusCode == ResultStatusCodes.OK.GetHashCode())
            {
                var item = result.Data.BankInfoData;

                // The table keeps at most one record: it is emptied first, and a null BankInfoData
                // leaves it empty, which blanks both fields on the redraw.
                await LocalBankInfosDatabase.TruncateAsync();
                if (item != null)
                    await LocalBankInfosDatabase
                        .AddAsync(new LocalBankInfo()
                        {
                            BankName = item.BankName,
                            ATName = item.ATName,
                            SHAcountNumber = item.SHAcountNumber,
                            SHBranchBankName = item.SHBranchBankName,
                            SHBranchBankCode = item.SHBranchBankCode,
                            StateName = item.StateName,
                            SHBankCity = item.SHBankCity,
                            SHBankVillage = item.SHBankVillage
                        });

                LoadDataFromLocal(view, true);
            }
        }

        private void FillView(View view, LocalBankInfo item, bool FromServer = false)
        {
            string BankName = string.Empty;
            string SHAcountNumber = string.Empty;
            if (item != null)
            {
                BankName = item.BankName;
                SHAcountNumber = item.SHAcountNumber;
            }

            // The values are copied to locals before posting and the views are looked up inside
            // the posted action, which runs on the UI thread whichever thread called.
            MyActivity.RunOnUiThread(() =>
            {
                var txtHesaban = view.FindViewById<TextView>(Resource.Id.txtHesaban);
                var txtShomareHesab = view.FindViewById<TextView>(Resource.Id.txtShomareHesab);

                txtHesaban.Text = BankName;
                txtShomareHesab.Text = SHAcountNumber;
            });
        }
    }
}
