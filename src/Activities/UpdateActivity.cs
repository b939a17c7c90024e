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

        /// <summary>
        /// The layout is given as a raw resource id, so it must match the generated resource id for
        /// this layout.
        /// </summary>
        protected override int LayoutResource => 2130903112;
    }
}
