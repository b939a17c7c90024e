using Android.App;
using Android.OS;
using FenneVio.Droid.Activities;
using FenneVio.Droid.Core.Model;

namespace FenneVio.Droid
{
    [Activity(Label = "سهامیار نمونه")]
    public class MainActivity : HomeActivity
    {
        protected override int LayoutResource => Resource.Layout.Main;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ListItemClicked((int)ActionItems.Home, new Bundle());
        }
    }
}
