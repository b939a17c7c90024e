/*
 * Shows the user's bank account number, mobile number and a bank-name spinner from the local
 * database at once, then refreshes each from the server on a pool thread and lets the user submit
 * a change. Each server load replaces its local table on an OK reply and then reruns the matching
 * local load, so the screen is drawn only from the cache. The Fill methods post their view updates
 * through RunOnUiThread because they are reached from both the UI thread and the pool thread.
 * FillBankTypes rebuilds BankIds, spinner_ItemSelected turns the chosen row into SpinnerId, and
 * btnSubmit_Click posts that id together with the two text fields.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.Telephony;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using FenneVio.Droid.Result;
using Newtonsoft.Json;
using FenneVio.Droid.Helpers;
using FenneVio.Droid.DataBase;

namespace FenneVio.Droid.Fragments
{
    public class ChangeBankInfoFragment : BaseFragment
    {
        public ChangeBankInfoFragment()
        {
            // RetainInstance keeps this fragment object across configuration changes, so fields
            // such as SpinnerId and BankIds survive a rotation.
            this.RetainInstance = true;
        }
        /// <summary>
        /// Maps a spinner index, minus one for the prompt row, to the server id of that bank type;
        /// rebuilt on every FillBankTypes.
        /// </summary>
        Dictionary<int, int> BankIds;
        /// <summary>
        /// Server id of the bank chosen in the spinner, or 0 while the prompt row is selected;
        /// btnSubmit_Click reads it instead of asking the spinner.
        /// </summary>
        int SpinnerId;

        /// <summary>
        /// Found in GetItemViews each time the view is inflated; the Fill methods and the submit
        /// handler write to them.
        /// </summary>
        TextView txtResult;
        EditText txtSHMobileNumber;
        Spinner spinnerNumbers;
        EditText txtSHAcountNumber;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            View view = inflater.Inflate(Resource.Layout.ChangeBankInfoFragment, null);
            MyActivity.Title = this.Resources.GetString(Resource.String.account_info);
            MyActivity.FillTitle();
            this.HasOptionsMenu = true;
            // ConfigFragment runs before the view is returned, so the cached values are already in
            // place when it is shown.
            ConfigFragment(view);

            return view;
        }

        void ConfigFragment(View view)
        {

            // GetItemViews must run first, because the local loads below write into the text
            // fields it finds.
            GetItemViews(view);

            // These loads run on the UI thread, so their RunOnUiThread posts apply at once and the
            // cached values appear before the server answers.
            LoadBankInfoFromLocal(view);
            LoadPersonalInfoFromLocal(view);
            // Called with FromServer false, this is the one call that attaches the spinner's
            // ItemSelected handler.
            LoadBankTypesFromLocal(view);

            // The server refresh runs on a pool thread; the three loads run strictly one after
            // another, a load that throws skips the ones after it, and HideLoading runs either way.
            ThreadPool.QueueUserWorkItem(async o =>
            {
                ShowLoading();
                try
                {
                    // With no stored user, LoadBankInfoFromServer throws on user.StockCode, so the
                    // bank-type list is not refreshed either.
                    await LoadBankInfoFromServer(view);
                    await LoadPersonalInfoFromServer(view);
                    await LoadBankTypesFromServer(view);
                }
                catch (Exception)
                {
                    // A failed refresh keeps the cached values, as a refused one does.
                }
                HideLoading();
            });
        }

        private void GetItemViews(View view)
        {
            txtResult = view.FindViewById<TextView>(Resource.Id.txtResult);
            txtResult.Text = string.Empty;
            txtSHMobileNumber = view.FindViewById<EditText>(Resource.Id.txtSHMobileNumber);
            spinnerNumbers = view.FindViewById<Spinner>(Resource.Id.spinnerNumbers);
            txtSHAcountNumber = view.FindViewById<EditText>(Resource.Id.txtSHAcountNumber);

            var btnSubmit = view.FindViewById<Button>(Resource.Id.btnSubmit);
            // The handler is attached to the button of each newly inflated view.
            btnSubmit.Click += btnSubmit_Click;
        }

        private async void btnSubmit_Click(object sender, EventArgs e)
        {
            // Position 0 is the prompt row and -1 means nothing is selected, so both are refused.
            if (spinnerNumbers.SelectedItemPosition <= 0)
            {
                this.txtResult.Text = "نام بانک را انتخاب نمایید.";
                this.txtResult.SetTextColor(Color.DarkRed);
                return;
            }
            // Checks run in the order bank, account number, mobile; the first that fails shows its
            // message in dark red and stops the submit.
            if (string.IsNullOrEmpty(txtSHAcountNumber.Text))
            {
                this.txtResult.Text = "شماره حساب را وارد نمایید.";
                this.txtResult.SetTextColor(Color.DarkRed);
                return;
            }
            if (string.IsNullOrEmpty(txtSHMobileNumber.Text))
            {
                this.txtResult.Text = "شماره موبایل را وارد نمایید.";
                this.txtResult.SetTextColor(Color.DarkRed);
                return;
            }
            // Clears an earlier message once all three checks pass.
            this.txtResult.Text = string.Empty;

            string url = MyActivity.GetFullApiUrl("BankInfo/SaveChangeInfo");

            var data = new ChangeBankInfo();
            data.BankId = this.SpinnerId;
            // The title is looked up in the cached bank types by server id; if no row matches,
            // BankName is sent as null.
            data.BankName = LocalBankTypesDatabase.GetOneByServerId(this.SpinnerId)?.Title;
            data.AccountNumber = this.txtSHAcountNumber.Text;
            data.Mobile = this.txtSHMobileNumber.Text;

            // The dialog stays up while the POST runs and is dismissed after the result message is
            // set.
            ProgressDialog progress = new ProgressDialog(this.Activity);
            progress.SetTitle(Resources.GetString(Resource.String.send_image));
            progress.SetMessage(Resources.GetString(Resource.String.please_wait));
            progress.Show();

            string json = JsonConvert.SerializeObject(data);
            // The reply body is typed bool, but only the status code is checked below.
            var result = await RequestResolver<bool>.ResolveUrlAsync(url, json, "POST");

            // Any code other than OK, such as a refused request, gives the red failure message.
            if (result.ResultStatusCode == ResultStatusCodes.OK.GetHashCode())
            {
                this.txtResult.SetTextColor(Color.DarkGreen);
                this.txtResult.Text = "اطلاعات با موفقیت ارسال گردید.";
            }
            else
            {
                this.txtResult.SetTextColor(Color.DarkRed);
                this.txtResult.Text = "ارسال اطلاعات با خطا مواجه گردید.";
            }

            progress.Dismiss();

        }

        void LoadBankInfoFromLocal(View view, bool FromServer = false)
        {
            // GetOne returns the single cached bank-info row; FillAccountNumber shows an empty
            // field when it is null.
            var item = LocalBankInfosDatabase.GetOne();
            FillAccountNumber(view, item);
        }

        void LoadPersonalInfoFromLocal(View view, bool FromServer = false)
        {
            var item = LocalPersonalInfosDatabase.GetOne();
            FillMobileNumber(view, item);
        }

        void LoadBankTypesFromLocal(View view, bool FromServer = false)
        {
            // FromServer is passed on so FillBankTypes attaches the ItemSelected handler only on
            // the first, local call.
            var items = LocalBankTypesDatabase.GetAll();
            FillBankTypes(view, items, FromServer);
        }

        async Task LoadBankInfoFromServer(View view)
        {
            string url = MyActivity.GetFullApiUrl("BankInfo/GetInfo");

            var user = await LocalUserDatabase.GetOneAsync();
            var StockCode = user.StockCode;
            // The stored user's StockCode is appended as a query parameter so the server returns
            // that user's record.
            url += string.Format("&StockCode={0}", StockCode);
            var result = await RequestResolver<BankInfoResult>.ResolveUrlAsync(url, "", "GET");
            // A non-OK reply leaves both the cache and the field as they were.
            if (result.ResultStatusCode == ResultStatusCodes.OK.GetHashCode())
            {
                var item = result.Data.BankInfoData;
                // Truncate runs before the null check, so an OK reply with no data clears the
                // cache and the field is then shown empty.
                await LocalBankInfosDatabase.TruncateAsync();
                if (item != null)
                {
                    await LocalBankInfosDatabase.AddAsync(new LocalBankInfo()
                    {
                        BankName = item.BankName,
                        ATName = item.ATName,
                        SHAcountNumber = item.SHAcountNumber,
                        SHBranchBankName = item.SHBranchBankName,
                        SHBranchBankCode = item.SHBranchBankCode,
                        StateName = item.StateName,
                        SHBankCity = item.SHBankCity,
                        SHBankVillage = item.SHBankVillage,
                    });
                }

                // Redraws from the row just written, passing FromServer true.
                LoadBankInfoFromLocal(view, true);
            }
        }

        async Task LoadPersonalInfoFromServer(View view)
        {
            string url = MyActivity.GetFullApiUrl("PersonalInfo/GetInfo");

            var user = await LocalUserDatabase.GetOneAsync();
            var StockCode = user.StockCode;
            url += string.Format("&StockCode={0}", StockCode);
            var result = await RequestResolver<PersonalInfoResult>.ResolveUrlAsync(url, "", "GET");
            if (result.ResultStatusCode == ResultStatusCodes.OK.GetHashCode())
            {
                var item = result.Data.PersonalInfoData;
                // Same replace-then-redraw order as the bank info: an OK reply with no data
                // empties the cached personal row.
                await LocalPersonalInfosDatabase.TruncateAsync();
                if (item != null)
                {
                    // Only SHMobileNumber is shown on this screen, but the whole record is cached,
                    // since PersonalInfoFragment reads this same table.
                    await LocalPersonalInfosDatabase.AddAsync(new LocalPersonalInfo()
                    {
                        StockCode = item.StockCode,
                        BourseCode = item.BourseCode,
                        SHName = item.SHName,
                        SHSurName = item.SHSurName,
                        SHFatherName = item.SHFatherName,
                        SHBirthDate = item.SHBirthDate,
                        SHPassNo = item.SHPassNo,
                        SHPassLocation = item.SHPassLocation,
                        SHStockNumber = item.SHStockNumber,
                        SHTelNumber = item.SHTelNumber,
                        SHMobileNumber = item.SHMobileNumber,
                        SHFaxNumber = item.SHFaxNumber,
                        SHPostBoxCode = item.SHPostBoxCode,
                        SHPostalCode = item.SHPostalCode,
                        SHNationalCode = item.SHNationalCode,
                        SHAddress = item.SHAddress,
                        SHAdvocateName = item.SHAdvocateName,
                        SHAdvocacyDate = item.SHAdvocacyDate,
                        SHAdvocacyNumber = item.SHAdvocacyNumber,
                        SHGender = item.SHGender,
                        SHType = item.SHType,
                        SHPasSerNo = item.SHPasSerNo,
                        SHEmail = item.SHEmail,

                        SHManName = item.SHManName,
                        SHCoName = item.SHCoName,
                        SHApNo = item.SHApNo,
                        SHRegDate = item.SHRegDate,
                    });
                }

                LoadPersonalInfoFromLocal(view, true);
            }
        }

        async Task LoadBankTypesFromServer(View view)
        {
            string url = MyActivity.GetFullApiUrl("BankType/GetInfo");

            // Unlike the other two loads, this request needs no stored user.
            var result = await RequestResolver<BankTypeResult>.ResolveUrlAsync(url, "", "GET");
            if (result.ResultStatusCode == ResultStatusCodes.OK.GetHashCode())
            {
                var items = result.Data.Data;
                // The whole bank-type table is replaced; ids come from the server so BankIds
                // stays in step with it.
                await LocalBankTypesDatabase.TruncateAsync();
                if (items != null)
                {
                    await LocalBankTypesDatabase.AddAllAsync(items.Select(X => new LocalBankType()
                    {
                        Id = X.Id,
                        Title = X.Title
                    }).ToList());
                }

                // FromServer true keeps the ItemSelected handler from being attached a second
                // time.
                LoadBankTypesFromLocal(view, true);
            }
        }

        private void spinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // The prompt row has no entry in BankIds, so it is handled before the lookup.
            if (e.Position == 0)
            {
                this.SpinnerId = 0;
                return;
            }
            // Example: rows are the prompt, then the bank types in cache order, so position 2
            // reads BankIds[1], the server id of the second bank.
            this.SpinnerId = this.BankIds[e.Position - 1];
        }

        void FillAccountNumber(View view, LocalBankInfo item)
        {
            // The value is chosen on the calling thread and only the assignment is posted, since
            // this is reached from the pool thread after a refresh.
            string SHAcountNumber = string.Empty;
            if (item != null)
            {
                SHAcountNumber = item.SHAcountNumber;
            }
            MyActivity.RunOnUiThread(() =>
            {
                txtSHAcountNumber.Text = SHAcountNumber;
            });
        }

        void FillMobileNumber(View view, LocalPersonalInfo item)
        {
            // A missing personal row leaves the mobile field empty.
            string SHMobileNumber = string.Empty;
            if (item != null)
            {
                SHMobileNumber = item.SHMobileNumber;
            }
            MyActivity.RunOnUiThread(() =>
            {
                txtSHMobileNumber.Text = SHMobileNumber;
            });
        }

        void FillBankTypes(View view, List<LocalBankType> items, bool FromServer)
        {
            List<string> dataSpinner = new List<string>();
            dataSpinner.Add("نام بانک را انتخاب نمایید");
            // A fresh map replaces the old one, so its keys run from 0 to count minus one in the
            // order of items.
            this.BankIds = new Dictionary<int, int>();
            int SerialNumber = 0;
            foreach (var item in items)
            {
                // Example: items with ids 7 and 12 give BankIds {0: 7, 1: 12} and spinner rows
                // prompt, first title, second title.
                this.BankIds.Add(SerialNumber++, item.Id);
                dataSpinner.Add(item.Title);
            }

            // The adapter is built on the calling thread; only attaching it to the spinner is
            // posted to the UI thread.
            ArrayAdapter<string> adapter = new ArrayAdapter<string>(MyActivity, Resource.Layout.spinner_item, dataSpinner);

            var spinner = view.FindViewById<Spinner>(Resource.Id.spinnerNumbers);
            var SpinnerList = LocalBankTypesDatabase.GetOneByServerId(1);
            MyActivity.RunOnUiThread(() =>
            {
                spinner.Adapter = adapter;
                // The server reload passes true, so repeated refreshes never stack extra
                // ItemSelected handlers.
                if (!FromServer)
                {
                    spinner.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(spinner_ItemSelected);
                }
            });
        }
    }
}
