/*
 * Adds an HTTP Basic Authorization header to every SignalR request the library prepares, built
 * from a fixed user and token pair. No pre-authentication step runs, because IsPreAuthRequired
 * returns false and StartAuthentication does nothing.
 */
using BestHTTP.SignalR.Authentication;
using BestHTTP.SignalR;
using BestHTTP;
using System;
using System.Net.NetworkInformation;
using System.Text;

namespace Assets.Scripts.IOC.Server
{
    //Provider to authenticate retrieve call from api
    class CertProvider: IAuthenticationProvider
    {
        public CertProvider()
        {
            
        }

        #region IAuthenticationProvider implementation


        const String AppUser = "YOUR_APP_USER";
        const String AppToken = "YOUR_APP_TOKEN";


        public void PrepareRequest(HTTPRequest request, RequestTypes type)
        {
            // The pair is joined as user:token, UTF-8 encoded and then Base64 encoded. The same
            // header is added whatever the request type.
            var auth = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Format("{0}:{1}", AppUser, AppToken)));
            
            request.AddHeader("Authorization", auth);
        }

        public event OnAuthenticationSuccededDelegate OnAuthenticationSucceded;

        public event OnAuthenticationFailedDelegate OnAuthenticationFailed;

        public bool IsPreAuthRequired
        {
            get
            {
                return false;
            }
        }

        public void StartAuthentication()
        {

        }

        #endregion
    }
}
