using System;
using Java.Lang;
using Android.Runtime;

namespace FenneVio.Droid.Helpers
{
    public class ExceptionHandler : Java.Lang.Thread.IUncaughtExceptionHandler
    {
        public IntPtr Handle => IntPtr.Zero;

        public System.Action<Java.Lang.Thread, Throwable> action;

        public void Dispose()
        {
        }

        public void UncaughtException(Java.Lang.Thread t, Throwable e)
        {
            if (action != null)
            {
                action(t, e);
            }
        }
    }
}
