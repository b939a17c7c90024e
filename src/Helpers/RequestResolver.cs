/*
 * Wraps RestRequestResolver calls with a network check first and a ticket refresh afterwards. With
 * no usable connection, a ready-made failure result is returned and no request is sent. When a
 * request fails because the ticket is null, expired or invalid, a fresh ticket is fetched
 * synchronously with the stored username and hashed password. That login must have run earlier so
 * those values exist.
 */
using FenneVio.Droid.API;
using FenneVio.Droid.Helpers;
using System;
using System.Threading.Tasks;
using FenneVio.Droid.Connection;
using FenneVio.Droid.Result;
using FenneVio.Droid.Activities;

namespace FenneVio.Droid.Helpers
{
    public static class RequestResolver<T> where T : new()
    {
        /// <summary>
        /// Resolves the URL.
        /// </summary>
        /// <returns>The url.</returns>
        /// <param name="url">URL.</param>
        /// <param name="json">Json.</param>
        /// <param name="method">Method.</param>
        public static BaseResult<T> ResolveUrl(string url, string json = "", string method = "GET")
        {
            // The early return fires only when GetBaseResult has switched the code to
            // NetworkConnectionException. The NoNetworkConnection default lets the request go
            // ahead.
            var baseResult = GetBaseResult();
            if (baseResult.ResultStatusCode == (int)AppResultStatusCodes.NetworkConnectionException)
            {
                /*ارتباط با اینترنت بر فرار نمیباشد*/
                return baseResult;
            }
            else
            {
                var result = RestRequestResolver<T>.ResolveUrl(url, json, method);
                // The re-login only refreshes the stored ticket. The failed result is still
                // returned to the caller.
                if (result.ResultStatusCode == ResultStatusCodes.NullTicket.GetHashCode() || result.ResultStatusCode == ResultStatusCodes.TicketExpired.GetHashCode()
                    || result.ResultStatusCode == ResultStatusCodes.TicketNotValid.GetHashCode())
                {
                    Login();
                }
                return result;
            }
        }
        /// <summary>
        /// Resolves the URL.
        /// </summary>
        /// <returns>The url.</returns>
        /// <param name="url">URL.</param>
        /// <param name="json">Json.</param>
        /// <param name="method">Method.</param>
        public static async Task<BaseResult<T>> ResolveUrlAsync(string url, string json = "", string method = "GET")
        {
            var baseResult = GetBaseResult();
            if (baseResult.ResultStatusCode == (int)AppResultStatusCodes.NetworkConnectionException)
            {
                /*ارتباط با اینترنت بر فرار نمیباشد*/
                return await Task.Run(() => baseResult);
            }
            else
            {
                var result = await RestRequestResolver<T>.ResolveUrlAsync(url, json, method);
                if (result.ResultStatusCode == ResultStatusCodes.NullTicket.GetHashCode() || result.ResultStatusCode == ResultStatusCodes.TicketExpired.GetHashCode()
                    || result.ResultStatusCode == ResultStatusCodes.TicketNotValid.GetHashCode())
                {
                    Login();
                }
                return result;
            }
        }

        /// <summary>
        /// Gets the base result.
        /// </summary>
        /// <returns>The base result.</returns>
        static BaseResult<T> GetBaseResult()
        {
            // Starts as NoNetworkConnection, the code meaning the network checks passed. Either
            // check failing switches it to NetworkConnectionException.
            var rslt = new BaseResult<T>
            {
                ResultStatusCode = (int)AppResultStatusCodes.NoNetworkConnection,
                ReasonPhrase = "ارتباط با اینترنت بر قرار نمی باشد.",
                Data = default(T)
            };

            // The connection is detected first, and active internet access is tested only when a
            // connection exists.
            if (!Network.Detect(Android.App.Application.Context))
            {
                rslt.ResultStatusCode = (int)AppResultStatusCodes.NetworkConnectionException;
            }
            else if (!Network.HasActiveInternetConnection(Android.App.Application.Context))
            {
                rslt.ResultStatusCode = (int)AppResultStatusCodes.NetworkConnectionException;
            }
            return rslt;
        }

        /// <summary>
        /// Login this instance.
        /// </summary>
        static void Login()
        {
            // Builds the login URL from the web-service address in the local settings and the
            // credentials saved by LoginFragment.
            var url = HomeActivity.LoginUrl(new CompanyDynamicSettings().CompanyWSUrl, OSDataHandler.GetPreferencesData("Username"), OSDataHandler.GetPreferencesData("Password"));
            var result = RestRequestResolver<TSE_StockHolders_Login_Result>.ResolveUrl(url);
            // A failed login stores null, which removes the saved ticket.
            OSDataHandler.SetPreferencesData("Ticket", result.ResultStatusCode == ResultStatusCodes.OK.GetHashCode() ? result.Ticket : null);
        }
    }
}
