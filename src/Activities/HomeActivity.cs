using System;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Widget;
using FenneVio.Droid.Core.Model;
using FenneVio.Droid.DataBase;
using FenneVio.Droid.Fragments;
using FenneVio.Droid.Helpers;
using FenneVio.Droid.Result;
using Fragment = Android.Support.V4.App.Fragment;

namespace FenneVio.Droid.Activities
{
    /// <summary>
    /// The main screen: a menu of the app's screens, the title view and content_frame, where the
    /// chosen screen's fragment is shown.
    /// </summary>
    public abstract class HomeActivity : BaseActivity
    {
        /// <summary>
        /// Title of each menu row, in ActionItems order; the detail pages have no row.
        /// </summary>
        static readonly int[] MenuTitles =
        {
            Resource.String.home, Resource.String.aboutMarket, Resource.String.youtubeChannel, Resource.String.Announcements,
            Resource.String.personal_info, Resource.String.BankInfo, Resource.String.account_info, Resource.String.ChangePassword,
            Resource.String.totalCardex, Resource.String.title_activity_aboutus, Resource.String.publishCard, Resource.String.priorityForm
        };

        public CompanyDynamicSettings DynamicSettings;

        public string Ticket
        {
            get => OSDataHandler.GetPreferencesData("Ticket");
            set => OSDataHandler.SetPreferencesData("Ticket", value);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            DynamicSettings = new CompanyDynamicSettings();

            var lstMenu = FindViewById<ListView>(Resource.Id.lstMenu);
            lstMenu.Adapter = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, MenuTitles.Select(Resources.GetString).ToList());
            lstMenu.ItemClick += (s, e) => ListItemClicked(e.Position, new Bundle());
        }

        public void FillTitle()
        {
            FindViewById<TextView>(Resource.Id.lblTitle).Text = Title;
        }

        public string GetFullApiUrl(string path)
        {
            return $"{DynamicSettings.CompanyWSUrl}/{path.TrimStart('/')}?Ticket={Ticket}";
        }

        public static string LoginUrl(string companyWSUrl, string Username, string Password)
        {
            return $"{companyWSUrl}/Account/Login?Username={Uri.EscapeDataString(Username)}&Password={Password}";
        }

        /// <summary>
        /// Logs in at the company's server and stores the holder; gives the ticket, or an empty
        /// string when the login is refused.
        /// </summary>
        public async Task<string> AuthenticateUser(string Username, string Password)
        {
            var result = await RequestResolver<TSE_StockHolders_Login_Result>.ResolveUrlAsync(LoginUrl(DynamicSettings.CompanyWSUrl, Username, Password));
            if (result.ResultStatusCode != ResultStatusCodes.OK.GetHashCode())
            {
                return string.Empty;
            }
            await SetUserData(await LocalUserDatabase.GetOneAsync(), result.Data);
            return result.Ticket;
        }

        /// <summary>
        /// Shows the screen of ActionItems position; a holder's screen opens the login first while
        /// there is no ticket.
        /// </summary>
        public void ListItemClicked(int position, Bundle bundle)
        {
            var item = (ActionItems)position;
            Fragment fragment;
            if (string.IsNullOrEmpty(Ticket) && item >= ActionItems.PersonalInfo && item <= ActionItems.TotalCardex)
            {
                fragment = new LoginFragment();
                bundle = new Bundle();
                bundle.PutInt("Position", position);
            }
            else
            {
                fragment = item switch
                {
                    ActionItems.TSETMCInfo => new TSETMCInfoFragment(),
                    ActionItems.News => new NewsFragment(),
                    ActionItems.Announcements => new AnnouncementsFragment(),
                    ActionItems.PersonalInfo => new PersonalInfoFragment(),
                    ActionItems.BankInfo => new BankInfoFragment(),
                    ActionItems.ChangeBankInfo => new ChangeBankInfoFragment(),
                    ActionItems.ChangePassword => new ChangePasswordFragment(),
                    ActionItems.TotalCardex => new TotalCardexFragment(),
                    ActionItems.AboutUs => new AboutUsFragment(),
                    ActionItems.PublishCard => new PublishCardFragment(),
                    ActionItems.PriorityForm => new PriorityFormFragment(),
                    ActionItems.NewsDetail => new NewsDetailFragment(),
                    ActionItems.AnnouncementDetail => new AnnouncementDetailFragment(),
                    _ => new HomeFragment4()
                };
            }
            fragment.Arguments = bundle;
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, fragment).Commit();
        }
    }
}
