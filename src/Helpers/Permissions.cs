/*
 * Reports whether the app has been granted the phone-state, network-state and internet
 * permissions, one method for each.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
namespace FenneVio.Droid.Helpers
{
    public class Permissions
    {
        public static bool IMEIPermission()
        {
            var AccessIMEIPState = Manifest.Permission.ReadPhoneState;
            // CheckCallingOrSelfPermission on the application context. True only when the result
            // equals Permission.Granted.
            return Android.App.Application.Context.CheckCallingOrSelfPermission(AccessIMEIPState) == Permission.Granted;
        }
        public static bool NetworkPermission()
        {
            var AccessNetWorkState = Manifest.Permission.AccessNetworkState;
            return Android.App.Application.Context.CheckCallingOrSelfPermission(AccessNetWorkState) == Permission.Granted;
        }
        public static bool INTERNETPermission()
        {
            var Internet = Manifest.Permission.Internet;
            return Android.App.Application.Context.CheckCallingOrSelfPermission(Internet) == Permission.Granted;
        }
    }
}
