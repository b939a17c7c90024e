/*
 * Java uncaught-exception handler that passes the thread and throwable to a settable C# delegate.
 */
using System;
using Java.Lang;
using Android.Runtime;

namespace FenneVio.Droid.Helpers
{
    public class ExceptionHandler : Java.Lang.Object, Java.Lang.Thread.IUncaughtExceptionHandler
    {
        public System.Action<Java.Lang.Thread, Throwable> action;

        public void UncaughtException(Java.Lang.Thread t, Throwable e)
        {
            // When no action is assigned, the call does nothing.
            if (action != null)
            {
                action(t, e);
            }
        }
    }
}
