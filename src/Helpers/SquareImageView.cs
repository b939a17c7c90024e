/*
 * Image view that is always square, with height set equal to width.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace FenneVio.Droid.Helpers
{
    public class SquareImageView : ImageView
    {

        public SquareImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public SquareImageView(Context context) : base(context) { }
        protected SquareImageView(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            // Keeps the measured width and overrides the height with it, ignoring the height spec.
            SetMeasuredDimension(MeasuredWidth, MeasuredWidth);
        }
    }
}
