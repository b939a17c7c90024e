/*
 * Shows the stored personal details of the user as read-only text, first from the local table and
 * then again after a background refresh from the server. LoadDataFromServer fetches the record for
 * the stored user's StockCode, replaces the cached row on an OK reply and calls LoadDataFromLocal
 * again, so the view is drawn only from the cache. FillView turns the cached row into display
 * strings on the calling thread and posts the text updates to the UI thread, since it runs both on
 * the UI thread and on a pool thread.
 */
using System;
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
    public class PersonalInfoFragment : BaseFragment
    {
        public PersonalInfoFragment()
        {
            // Keeps this fragment object across configuration changes.
            this.RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            View view = inflater.Inflate(Resource.Layout.PersonalInfoFragment, null);
            MyActivity.Title = this.Resources.GetString(Resource.String.personal_info);
            MyActivity.FillTitle();
            this.HasOptionsMenu = true;
            ConfigFragment(view);



            return view;
        }

        void ConfigFragment(View view)
        {
            // The cached row is shown at once, before the pool thread starts.
            LoadDataFromLocal(view);

            // The refresh runs off the UI thread with the loading indicator shown, and HideLoading
            // runs whether or not the refresh throws.
            ThreadPool.QueueUserWorkItem(async o =>
            {
                ShowLoading();
                try
                {
                    await LoadDataFromServer(view);
                }
                catch (Exception)
                {
                    // A failed refresh, such as one with no stored user, keeps the cached
                    // details, as a refused one does.
                }
                HideLoading();
            });

        }

        void LoadDataFromLocal(View view, bool FromServer = false)
        {
            var item = LocalPersonalInfosDatabase.GetOne();
            FillView(view, item);
        }

        async Task LoadDataFromServer(View view)
        {
            string url = MyActivity.GetFullApiUrl("PersonalInfo/GetInfo");

            var user = await LocalUserDatabase.GetOneAsync();
            var StockCode = user.StockCode;
            // The stored user's StockCode selects which record the server returns.
            url += string.Format("&StockCode={0}", StockCode);
            var result = await RequestResolver<PersonalInfoResult>.ResolveUrlAsync(url, "", "GET");
            // A non-OK reply leaves the cached row and the screen unchanged.
            if (result.ResultStatusCode == ResultStatusCodes.OK.GetHashCode())
            {
                var item = result.Data.PersonalInfoData;
                // Truncate runs before the null check, so an OK reply with no data empties the
                // cache and FillView then blanks every field.
                await LocalPersonalInfosDatabase.TruncateAsync();
                if (item != null)
                {
                    // The whole record is cached, including fields such as birth date, advocate
                    // and company details that FillView does not display.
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

                // Redraws from the row just written rather than from the reply itself.
                LoadDataFromLocal(view, true);
            }
        }

        void FillView(View view, LocalPersonalInfo item)
        {
            // Every display string starts empty, so a null row blanks all 19 fields.
            string StockCode = string.Empty;
            string BourseCode = string.Empty;
            string SHName = string.Empty;
            string SHSurName = string.Empty;
            string SHFatherName = string.Empty;
            string SHPassNo = string.Empty;
            string SHPassLocation = string.Empty;
            string SHStockNumber = string.Empty;
            string SHTelNumber = string.Empty;
            string SHMobileNumber = string.Empty;
            string SHFaxNumber = string.Empty;
            string SHPostBoxCode = string.Empty;
            string SHPostalCode = string.Empty;
            string SHNationalCode = string.Empty;
            string SHAddress = string.Empty;
            string SHGender = string.Empty;
            string SHType = string.Empty;
            string SHPasSerNo = string.Empty;
            string SHEmail = string.Empty;

            if (item != null)
            {
                StockCode = item.StockCode.ToString();
                BourseCode = item.BourseCode;
                SHName = item.SHName;
                SHSurName = item.SHSurName;
                SHFatherName = item.SHFatherName;
                SHPassNo = item.SHPassNo;
                SHPassLocation = item.SHPassLocation;
                // A missing stock number shows as ---.
                SHStockNumber = item.SHStockNumber.HasValue ? item.SHStockNumber.Value.ToString() : "---";
                SHTelNumber = item.SHTelNumber;
                SHMobileNumber = item.SHMobileNumber;
                SHFaxNumber = item.SHFaxNumber;
                SHPostBoxCode = item.SHPostBoxCode;
                SHPostalCode = item.SHPostalCode;
                SHNationalCode = item.SHNationalCode;
                SHAddress = item.SHAddress;
                // true shows the male string, false the female string, and a missing value ---.
                SHGender = item.SHGender.HasValue ? (item.SHGender.Value == true ? this.Resources.GetString(Resource.String.male) : this.Resources.GetString(Resource.String.female)) : "---";
                // Example: SHType 1 shows the natural-persons string, any other value such as 2
                // shows the legal-entities string, and a missing value shows ---.
                SHType = item.SHType.HasValue ? (item.SHType.Value == 1 ? this.Resources.GetString(Resource.String.natural_persons) : this.Resources.GetString(Resource.String.legal_entities)) : "---";
                SHPasSerNo = item.SHPasSerNo;
                SHEmail = item.SHEmail;
            }

            // Only the assignments are posted; each lookup uses the view passed in, so it reaches
            // the views of the current inflation.
            MyActivity.RunOnUiThread(() =>
            {
                view.FindViewById<TextView>(Resource.Id.txtStockCode).Text = StockCode.ToString();
                view.FindViewById<TextView>(Resource.Id.txtBourseCode).Text = BourseCode;
                view.FindViewById<TextView>(Resource.Id.txtSHName).Text = SHName;
                view.FindViewById<TextView>(Resource.Id.txtSHSurName).Text = SHSurName;
                view.FindViewById<TextView>(Resource.Id.txtSHFatherName).Text = SHFatherName;
                view.FindViewById<TextView>(Resource.Id.txtSHPassNo).Text = SHPassNo;
                view.FindViewById<TextView>(Resource.Id.txtSHPassLocation).Text = SHPassLocation;
                view.FindViewById<TextView>(Resource.Id.txtSHStockNumber).Text = SHStockNumber;
                view.FindViewById<TextView>(Resource.Id.txtSHTelNumber).Text = SHTelNumber;
                view.FindViewById<TextView>(Resource.Id.txtSHMobileNumber).Text = SHMobileNumber;
                view.FindViewById<TextView>(Resource.Id.txtSHFaxNumber).Text = SHFaxNumber;
                view.FindViewById<TextView>(Resource.Id.txtSHPostBoxCode).Text = SHPostBoxCode;
                view.FindViewById<TextView>(Resource.Id.txtSHPostalCode).Text = SHPostalCode;
                view.FindViewById<TextView>(Resource.Id.txtSHNationalCode).Text = SHNationalCode;
                view.FindViewById<TextView>(Resource.Id.txtSHAddress).Text = SHAddress;
                view.FindViewById<TextView>(Resource.Id.txtSHGender).Text = SHGender;
                view.FindViewById<TextView>(Resource.Id.txtSHType).Text = SHType;
                view.FindViewById<TextView>(Resource.Id.txtSHPasSerNo).Text = SHPasSerNo;
                view.FindViewById<TextView>(Resource.Id.txtSHEmail).Text = SHEmail;
            });
        }
    }
}
