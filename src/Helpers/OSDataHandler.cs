/*
 * Android helpers for the app. Key/value strings are read and written in a private
 * shared-preferences file named after the application. Other helpers ask the ActivityManager
 * whether the app is in front and which activity is on top.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using FenneVio.Droid.Core;
using System.Collections.Generic;

namespace FenneVio.Droid.Helpers
{
    public class OSDataHandler
    {
        /// <summary>
        /// Gets the preferences data.
        /// </summary>
        /// <returns>The preferences data.</returns>
        public static string GetPreferencesData(string Key)
        {
            // A key that has never been set, or was set to null, reads back as an empty string.
            return Android.App.Application.Context.GetSharedPreferences(GlobalAppInfo.ApplicationName, FileCreationMode.Private).GetString(Key, string.Empty);
        }

        /// <summary>
        /// Sets the preferences data.
        /// </summary>
        /// <returns>The preferences data.</returns>
        /// <param name="Key">Key.</param>
        /// <param name="Value">Value.</param>
        public static void SetPreferencesData(string Key, string Value)
        {
            var editor = Android.App.Application.Context.GetSharedPreferences(GlobalAppInfo.ApplicationName, FileCreationMode.Private).Edit();
            // Passing a null value removes the key rather than storing null.
            editor.PutString(Key, Value);
            // Commit writes the change synchronously before returning.
            editor.Commit();
        }
        #region check background process
        /// <summary>
        /// اینکه اپلیکشن در حال اجرا میباشد یا خیر بررسی میکند
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static bool IsAppOnForeground(Context context)
        {

            IList<ActivityManager.RunningAppProcessInfo> appProcesses =
                    ((ActivityManager)context.GetSystemService(Context.ActivityService)).RunningAppProcesses;

            // The process list can be null, and that case is reported as not in the foreground.
            if (appProcesses == null)
                return false;

            var packageName = context.PackageName;
            foreach (var appProcess in appProcesses)
            {
                // Matches only a foreground process whose name is exactly the package name.
                if (appProcess.Importance == Importance.Foreground && appProcess.ProcessName.Equals(packageName))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// این متود بررسی میکند که در حال حاظر 
        /// اپلیکشن در حال اجرا هست یا نه
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static bool IsAppInBackground(Context context)
        {
            var isInBackground = true;

            var am = (ActivityManager)context.GetSystemService(Context.ActivityService);

            // From SdkInt 21 onward, any foreground process that lists this package clears the
            // background flag. Older versions check the top activity of the most recent task
            // instead.
            if ((int)Build.VERSION.SdkInt > 20)
            {
                foreach (var process in am.RunningAppProcesses)
                {
                    if (process.Importance == Importance.Foreground)
                    {
                        foreach (var activeProcess in process.PkgList)
                        {
                            if (activeProcess.Equals(context.PackageName))
                            {
                                isInBackground = false;
                            }
                        }
                    }
                }
            }
            else
            {
                // Reads element 0 directly, so the list must hold at least one task.
                var taskInfo = am.GetRunningTasks(1);
                var componentInfo = taskInfo[0].TopActivity;

                if (componentInfo.PackageName.Equals(context.PackageName))
                {
                    isInBackground = false;
                }
            }

            return isInBackground;
        }

        /// <summary>
        /// بدست آوردن نام اکتیویتی در حال اجرا
        /// </summary>
        /// <returns></returns>
        public static string GetActivityName()
        {
            IList<ActivityManager.RunningTaskInfo> runningTaskInfo = ((ActivityManager)Android.App.Application.Context.GetSystemService(Context.ActivityService)).GetRunningTasks(1);
            // Returns the fully qualified class name of the top activity in the most recent task.
            return runningTaskInfo[0].TopActivity.ClassName;
        } 
        #endregion
        public static async Task<int> ShowBadge(Context context)
        {
            return 0;
        }
    }
}
