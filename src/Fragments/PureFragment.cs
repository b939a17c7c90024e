/*
 * Declares a fragment base whose ConfigFragment does nothing; it is virtual so a subclass can
 * supply its own setup.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using FenneVio.Droid.Core;
using FenneVio.Droid.DataBase;
using FenneVio.Droid.Helpers;

namespace FenneVio.Droid.Fragments
{
    public class PureFragment : BaseFragment
    {
        public virtual void ConfigFragment()
        { }
    }
}
