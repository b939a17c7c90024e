/*
 * Converts between density-independent pixels and pixels using the application's display density.
 */
using Android.App;
using Android.Content;

namespace FenneVio.Droid.Helpers
{
    public class Convertion
    {
        public static int ConvertDpToPx(int dpValue)
        {
            var scale = Android.App.Application.Context.Resources.DisplayMetrics.Density;
            // The fraction is cut off. For example, at density 1.5, 3 dp gives 4.5, which becomes
            // 4 px.
            return (int)(dpValue * scale);
        }

        public static int ConvertPxToDp(int pxValue)
        {
            var scale = Android.App.Application.Context.Resources.DisplayMetrics.Density;
            // Also cut off. For example, 5 px at density 1.5 gives 3.33, which becomes 3 dp.
            return (int)((pxValue) / scale);
        }
    }
}
