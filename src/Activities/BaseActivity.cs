using Android.OS;

namespace FenneVio.Droid.Activities
{
    /// <summary>
    /// An activity that shows the layout its subclass names.
    /// </summary>
    public abstract class BaseActivity : PureActivity
    {
        protected abstract int LayoutResource { get; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(LayoutResource);
        }
    }
}
