/*
 * Hosts the home screen as tabs over a ViewPager filled by FriendsAdapter, with the tab strip
 * linked to the pager and painted in the company colour; it opens on the third page. Because the
 * pager creates neighbouring pages before they are seen, selecting a tab finds that page's
 * fragment by the tag FragmentPagerAdapter gives it and calls its ConfigFragment(true), so pages
 * that load lazily are built once shown.
 */
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;
using Fragment = Android.Support.V4.App.Fragment;
using FenneVio.Droid.Adapters;

namespace FenneVio.Droid.Fragments
{
    public class HomeFragment4 : BaseFragment, TabLayout.IOnTabSelectedListener
    {
        ViewPager viewPager;

        FragmentPagerAdapter adapter;

        public HomeFragment4()
        {
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = inflater.Inflate(Resource.Layout.HomeFourTabs, null);

            viewPager = view.FindViewById<ViewPager>(Resource.Id.viewpager);
            // Keeps up to four pages on each side of the current one alive, so switching tabs does
            // not recreate pages that already loaded.
            viewPager.OffscreenPageLimit = 4;
            TabLayout tabLayout = view.FindViewById<TabLayout>(Resource.Id.tabs);
            tabLayout.TabMode = TabLayout.ModeScrollable;

            adapter = new FriendsAdapter(this.ChildFragmentManager);
            viewPager.Adapter = adapter;

            tabLayout.SetupWithViewPager(viewPager);
            // OnTabSelected moves the pager to the chosen tab itself before configuring that page.
            tabLayout.SetOnTabSelectedListener(this);

            tabLayout.SetBackgroundColor(MySettings.CompanyColor);
            tabLayout.TabGravity = TabLayout.GravityCenter;
            tabLayout.TabMode = TabLayout.ModeFixed;
            viewPager.SetCurrentItem(2, true);
            return view;
        }

        public void OnTabReselected(TabLayout.Tab tab)
        {
        }

        public void OnTabSelected(TabLayout.Tab tab)
        {
            viewPager.SetCurrentItem(tab.Position, true);

            // Example: the third tab has Position 2, so the tag ends in ":2" and the page is cast
            // to AnnouncementsFragment; a page not yet created gives null and is skipped. The
            // casts rely on FriendsAdapter placing these types at positions 0, 1 and 2, or they
            // throw InvalidCastException.
            Fragment fragment = this.ChildFragmentManager.FindFragmentByTag("android:switcher:" + Resource.Id.viewpager + ":" + (viewPager.CurrentItem));
            if (fragment != null)
            {
                if (viewPager.CurrentItem == 0)
                {
                    ((TSETMCInfoFragment)fragment).ConfigFragment(true);
                }
                if (viewPager.CurrentItem == 1)
                {
                    ((NewsFragment)fragment).ConfigFragment(true);
                }
                if (viewPager.CurrentItem == 2)
                {
                    ((AnnouncementsFragment)fragment).ConfigFragment(true);
                }
            }
        }

        public void OnTabUnselected(TabLayout.Tab tab)
        {
        }
    }
}
