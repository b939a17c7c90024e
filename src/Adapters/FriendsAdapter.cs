using Android.Support.V4.App;
using FenneVio.Droid.Fragments;

namespace FenneVio.Droid.Adapters
{
    /// <summary>
    /// The pages of the home tabs: market figures, news and announcements.
    /// </summary>
    public class FriendsAdapter : FragmentPagerAdapter
    {
        static readonly int[] Titles = { Resource.String.aboutMarket, Resource.String.youtubeChannel, Resource.String.Announcements };

        public FriendsAdapter(FragmentManager fm) : base(fm)
        {
        }

        public override int Count => Titles.Length;

        public override Fragment GetItem(int position)
        {
            switch (position)
            {
                case 0: return new TSETMCInfoFragment();
                case 1: return new NewsFragment();
                default: return new AnnouncementsFragment();
            }
        }

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            return new Java.Lang.String(Android.App.Application.Context.Resources.GetString(Titles[position]));
        }
    }
}
