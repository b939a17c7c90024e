using Android.Content;
using Android.Net;
using FenneVio.Droid.Helpers;

namespace FenneVio.Droid.Connection
{
    /// <summary>
    /// The device's network state, as Android's ConnectivityManager reports it.
    /// </summary>
    public static class Network
    {
        public static bool Detect(Context context)
        {
            var info = ((ConnectivityManager)context.GetSystemService(Context.ConnectivityService)).ActiveNetworkInfo;
            return info != null && info.IsConnected;
        }

        public static bool HasActiveInternetConnection(Context context)
        {
            return Detect(context) && Permissions.INTERNETPermission();
        }
    }
}
