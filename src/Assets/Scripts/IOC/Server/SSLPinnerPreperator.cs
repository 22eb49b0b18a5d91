/*
 * Attaches the public-key certificate check to a request and enables the alternate SSL handler.
 */
using BestHTTP;
using BestHTTP.SignalR;

namespace Assets.Scripts.IOC.Server {
	static class SSLPinnerPreperator {

		public static void PinSSL(Connection connection, HTTPRequest req, RequestTypes type) {
			req.CustomCertificateVerifyer = new CustomCertVerifier();
			req.UseAlternateSSL = true;
		}
	}
}
