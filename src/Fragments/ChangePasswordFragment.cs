/*
 * Lets the signed-in user change their password. The three fields are compared for a matching new
 * password and repeat, passed through Global.ConvertToGeorgianNumber, hashed with
 * Global.CalculateMD5Hash and sent to the ChangePassword/ChangePassword endpoint. On success the
 * fragment authenticates again with the new hash, stores it in LocalUserDatabase and in the saved
 * preferences with the new ticket, and shows a result line; any failure is shown as a toast with
 * the server's reason. Pressing Done on the new-password fields starts the same flow as the
 * button.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FenneVio.Droid.Core;
using FenneVio.Droid.Result;
using FenneVio.Droid.DataBase;
using Android.Text;
using Android.Graphics;
using Android.Views.InputMethods;
using FenneVio.Droid.Helpers;
using FenneVio.Droid.Adapters;
using Android.Support.V7.Widget;

namespace FenneVio.Droid.Fragments
{
    public class ChangePasswordFragment : BaseFragment, TextView.IOnEditorActionListener
    {
        View view;

        /// <summary>
        /// Message line for the mismatch and success cases; server failures go to a toast instead.
        /// </summary>
        TextView txtResult;
        EditText txtPassword,
            txtRePassword,
            txtOldPassword;

        public ChangePasswordFragment()
        {
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            Activity.Title = Resources.GetString(Resource.String.ChangePassword);
            MyActivity.FillTitle();

            HasOptionsMenu = true; // Refresh MenuItems
            view = inflater.Inflate(Resource.Layout.ChangePassword, null);
            ConfigFragment();
            return view;
        }

        private void ConfigFragment()
        {
            view.FindViewById<LinearLayout>(Resource.Id.linearContainer).SetBackgroundColor(MySettings.CompanyColor);
            Button btnChangePassword = view.FindViewById<Button>(Resource.Id.btnChangePassword);
            btnChangePassword.Text = Resources.GetString(Resource.String.ChangePassword);
            btnChangePassword.Click += btnChangePassword_Click;

            txtResult = view.FindViewById<TextView>(Resource.Id.txtResult);
            txtResult.Text = string.Empty;


            txtPassword = view.FindViewById<EditText>(Resource.Id.txtPassword);
            txtRePassword = view.FindViewById<EditText>(Resource.Id.txtRePassword);
            txtOldPassword = view.FindViewById<EditText>(Resource.Id.txtOldPassword);

            txtPassword.SetOnEditorActionListener(this);
            txtRePassword.SetOnEditorActionListener(this);

            // Empty fields start right-aligned; txtLeftAlign_EditingChanged flips a field to left
            // once text is typed and back to right when it is cleared.
            txtOldPassword.Gravity = GravityFlags.Right;
            txtOldPassword.AfterTextChanged += txtLeftAlign_EditingChanged;

            txtPassword.Gravity = GravityFlags.Right;
            txtRePassword.Gravity = GravityFlags.Right;

            txtPassword.AfterTextChanged += txtLeftAlign_EditingChanged;
            txtRePassword.AfterTextChanged += txtLeftAlign_EditingChanged;
        }

        /// <summary>
        /// Example: typing "a" makes Text non-empty, so gravity becomes Left; deleting it returns
        /// the field to Right.
        /// </summary>
        public void txtLeftAlign_EditingChanged(object sender, AfterTextChangedEventArgs e)
        {
            var et = (EditText)sender;

            if (string.IsNullOrEmpty(et.Text))
            {
                et.Gravity = GravityFlags.Right;
                return;
            }

            et.Gravity = GravityFlags.Left;
        }

        async void btnChangePassword_Click(object sender, EventArgs e)
        {
            await ChangePassword();
        }

        async Task ChangePassword()
        {
            var oldPassword = Global.ConvertToGeorgianNumber(txtOldPassword.Text);
            var newPassword = Global.ConvertToGeorgianNumber(txtPassword.Text);
            var rePassword = Global.ConvertToGeorgianNumber(txtRePassword.Text);

            // Compared before hashing; a mismatch stops here, with no loading shown and nothing
            // sent.
            if (newPassword != rePassword)
            {
                txtResult.Text = "رمز عبور و تکرار آن یکسان نیستند.";
                txtResult.SetTextColor(Color.White);
                return;
            }

            ShowLoading();

            // The server receives only these hashes, and the new hash is also what is stored
            // locally and used to authenticate again.
            oldPassword = Global.CalculateMD5Hash(oldPassword);
            newPassword = Global.CalculateMD5Hash(newPassword);
            rePassword = Global.CalculateMD5Hash(rePassword);

            await ChangeServerPass(oldPassword, newPassword);
            HideLoading();

            // The keyboard is hidden after every attempt that got past the mismatch check,
            // whatever the server replied.
            var imm = (InputMethodManager)Context.GetSystemService(Android.Content.Context.InputMethodService);
            imm.HideSoftInputFromWindow(view.WindowToken, 0);
        }

        async Task ChangeServerPass(string OldPassword, string Password)
        {
            string url = MyActivity.GetFullApiUrl("ChangePassword/ChangePassword");
            // Both hashes are appended as query parameters after the query that GetFullApiUrl
            // already built.
            url = string.Format("{0}&OldPassword={1}&NewPassword={2}", url, OldPassword, Password);

            var result = await Helpers.RequestResolver<bool>.ResolveUrlAsync(url);
            // Negative codes and codes other than OK both end in a toast; only OK updates the
            // stored credentials.
            if (result.ResultStatusCode < 0)
            {
                Activity.RunOnUiThread(() =>
                {
                    MyActivity.Toast(result.ReasonPhrase);
                });
            }
            else if (result.ResultStatusCode == ResultStatusCodes.OK.GetHashCode())
            {
                // The username comes from the saved preferences; the ticket returned by
                // AuthenticateUser for the new hash replaces the one saved before.
                string Username = OSDataHandler.GetPreferencesData("Username");
                string Ticket = await MyActivity.AuthenticateUser(Username, Password);

                var item = await LocalUserDatabase.GetOneAsync();
                // The local user row keeps the same hash as the saved Password preference written
                // below.
                item.SHUserPassword = Password;
                await LocalUserDatabase.UpdateAsync(item);

                OSDataHandler.SetPreferencesData("Username", Username);
                OSDataHandler.SetPreferencesData("Password", Password);
                OSDataHandler.SetPreferencesData("Ticket", Ticket);

                txtResult.SetTextColor(Color.White);
                txtResult.Text = "تغییر رمز عبور با موفقیت انجام گردید.";
            }
            else
            {
                Activity.RunOnUiThread(() =>
                {
                    MyActivity.Toast(result.ReasonPhrase);
                });
            }
        }


        public bool OnEditorAction(TextView v, [GeneratedEnum] Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
        {
            // Returning false leaves the event unconsumed, so the editor also runs its default
            // Done handling.
            if (actionId == Android.Views.InputMethods.ImeAction.Done)
            {
                ChangePassword();
            }
            return false;
        }
    }
}
