/*
 * Accepts a server's TLS certificate chain only when its first certificate's public key matches a
 * fixed hex constant; loopback targets accept any non-empty chain, and an empty chain is rejected.
 */
using BestHTTP.SignalR;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto.Tls;
using System;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;

namespace Assets.Scripts.IOC.Server {
	class CustomCertVerifier : ICertificateVerifyer {

		private const string PUB_KEY_CLOUD = "3082010A0282010100D6B63C87FF9CB59B6EE41B209271EE079CB35A4791FD60272C58E92CC82A89056DF089370443891CFF2BE45EE3A4AB419567D45FACFBCEC39EEFD5CE86A65E9DB45D4182F5B612AA3002D8A33C6375EC4B518DE42698201BD2B590A1ECCA4F1F1C7B9388B52FBD57D37C67E6A3BD618127B5215B274315193E44CC93C63B18B41F6752772652FB2CEA1351AC196B99995DA0ABDC6A614C08AAEC801A3DEA33554A3A48F18D8D517128E4923E159C79DD83EAD13DA9FA7AF892203857ACCAB082A7B98AF9644913166F7AD2481B3A64A1BC02AC684ED965F42AD1169E9E02923045BABC681E1E3C12FAF85C1D07D30E8C413CE43D3CC9E4AAD230F81B017304B50203010001";

		public CustomCertVerifier() { }

		public bool IsValid(Uri targetUri, X509CertificateStructure[] certs) {
			if (certs.Length > 0) {
				// Only the first certificate is compared; it is re-encoded so .NET can give its
				// public key as a hex string.
				var cert = new X509Certificate(certs[0].GetEncoded());
				if (!targetUri.IsLoopback) {
					// Ordinal, case-insensitive comparison, so the hex letter case does not
					// matter.
					return cert.GetPublicKeyString().Equals(PUB_KEY_CLOUD, StringComparison.OrdinalIgnoreCase);
				}
				return true;
			}
			return false;
		}
	}
}
