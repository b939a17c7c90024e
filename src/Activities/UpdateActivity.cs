/*
 * Activity whose screen comes from the Update layout, given to BaseActivity through
 * LayoutResource; OnCreate only calls the base.
 */
using Android.App;
using Android.OS;
using Android.Widget;

namespace FenneVio.Droid.Activities
{
    [Activity(Label = "UpdateActivity")]
    public class UpdateActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        protected override int LayoutResource => Resource.Layout.Update;
    }
}
