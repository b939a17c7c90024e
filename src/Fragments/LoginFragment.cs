/*
 * Login screen. The form's background takes the company colour, and each text field flips its
 * alignment between right when empty and left when filled. Login can be started by the button or
 * the keyboard's Done action. Login normalises the inputs, turns the first name into a username,
 * hashes the password, and asks the host activity for a ticket. The outcome decides whether the
 * stored credentials are saved or cleared, and whether the app moves on to the menu position this
 * fragment was opened for.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using Android.OS;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Support.V4.App;
using FenneVio.Droid.Core;
using FenneVio.Droid.Helpers;
using FenneVio.Droid.Activities;
using System.Threading.Tasks;
using Android.Views.InputMethods;

namespace FenneVio.Droid.Fragments
{
    public class LoginFragment : BaseFragment, TextView.IOnEditorActionListener
    {
        /// <summary>
        /// Read from the fragment arguments and passed back to ListItemClicked after a successful
        /// login, so the caller returns to the item that required login.
        /// </summary>
        int Position;
        View view;
        public LoginFragment()
        {
            RetainInstance = true;
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater,container,savedInstanceState);
            Activity.Title = Resources.GetString(Resource.String.title_activity_login);
            MyActivity.FillTitle();
            HasOptionsMenu = true;

            view = inflater.Inflate(Resource.Layout.LoginView, null);
            // The creator must supply an Arguments bundle. GetInt yields 0 when the "Position" key
            // is missing.
            Position = Arguments.GetInt("Position");
            ConfigFragment();
            return view;
        }
        void ConfigFragment()
        {
            view.FindViewById<LinearLayout>(Resource.Id.linMain).SetBackgroundColor(MySettings.CompanyColor);
            var btnLogin = view.FindViewById<Button>(Resource.Id.btnLogin);
            btnLogin.Text = Resources.GetString(Resource.String.title_activity_login);
            btnLogin.Click += btnLogin_Click;

            var txtPass = view.FindViewById<EditText>(Resource.Id.txtPass);
            var txtName = view.FindViewById<EditText>(Resource.Id.txtName);
            var txtSureName = view.FindViewById<EditText>(Resource.Id.txtSureName);

            // Lets the Done key on the password field trigger login through OnEditorAction.
            txtPass.SetOnEditorActionListener(this);

            // Empty fields start right-aligned. The shared handler below keeps each field's
            // alignment in step with its content.
            txtName.Gravity = GravityFlags.Right;
            txtName.AfterTextChanged += txtLeftAlign_EditingChanged;

            txtSureName.Gravity = GravityFlags.Right;
            txtSureName.AfterTextChanged += txtLeftAlign_EditingChanged;

            txtPass.Gravity = GravityFlags.Right;
            txtPass.AfterTextChanged += txtLeftAlign_EditingChanged;
        }

        /// <summary>
        /// Example: an empty field stays right-aligned, and as soon as one character is typed it
        /// switches to left alignment. Clearing it again restores right alignment.
        /// </summary>
        public void txtLeftAlign_EditingChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            var editText = (EditText)sender;
            if (string.IsNullOrEmpty(editText.Text))
            {
                editText.Gravity = GravityFlags.Right;
            }
            else
            {
                editText.Gravity = GravityFlags.Left;
            }
        }

        private async void btnLogin_Click(object sender, EventArgs e)
        {
            await Login();
        }
        /// <summary>
        /// The loading dialog is shown first and hidden at the end on every path through the ticket
        /// checks. The keyboard is dismissed last.
        /// </summary>
        async Task Login()
        {
            ShowLoading();
            var etxtName = view.FindViewById<EditText>(Resource.Id.txtName);
            var etxtSureName = view.FindViewById<EditText>(Resource.Id.txtSureName);
            var etxtPass = view.FindViewById<EditText>(Resource.Id.txtPass);

            // All three inputs go through ConvertToGeorgianNumber before use, so the username and
            // hash come from the converted text.
            var Name = etxtName.Text.ConvertToGeorgianNumber();
            var SureName = etxtSureName.Text.ConvertToGeorgianNumber();
            var Password = etxtPass.Text.ConvertToGeorgianNumber();
            // The stored and sent password is this MD5 hash, never the typed text.
            Password = Password.CalculateMD5Hash();
            // Only the first name is transliterated. The surname is appended as typed, so the
            // username is transliterated name followed by raw surname.
            Name = UsernameGenerator.MakeUserName(Name);

            // An empty ticket means wrong credentials, "-1" clears any saved login, and any other
            // value is taken as a valid ticket.
            var Ticket = await MyActivity.AuthenticateUser(Name + SureName, Password);
            if (string.IsNullOrEmpty(Ticket))
            {
                ((PureActivity)Activity).Toast(this.Resources.GetString(Resource.String.IncorectInfo));
            }
            else if (Ticket == "-1")
            {
                // Setting null removes these keys from shared preferences, so later reads return
                // an empty string.
                OSDataHandler.SetPreferencesData("Ticket", null);
                OSDataHandler.SetPreferencesData("Username", null);
                OSDataHandler.SetPreferencesData("Password", null);
            }
            else
            {
                // Saves exactly the username and hashed password that were sent. RequestResolver
                // reuses these to log in again when a ticket expires.
                OSDataHandler.SetPreferencesData("Ticket", Ticket);
                OSDataHandler.SetPreferencesData("Username", Name + SureName);
                OSDataHandler.SetPreferencesData("Password", Password);
                MyActivity.Ticket = Ticket;
                MyActivity.ListItemClicked(Position, null);
            }
            HideLoading();
            InputMethodManager imm = (InputMethodManager)MyActivity.GetSystemService(Context.InputMethodService);
            imm.HideSoftInputFromWindow(this.view.WindowToken, 0);
        }

        public bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
        {
            // The result is always false, so the editor still performs its default Done handling.
            if (actionId == ImeAction.Done) { Login(); }
            return false;
        }
    }
}
