using System.Net.Http.Headers;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace EasyProcessSIUI
{
    /// <summary>
    /// The user's certificate, the CMS signature made with it and the session token that the SIUI
    /// services accept in the OSCP_RESPONSE header. The chosen certificate is kept process-wide.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Address of the OCSP validator that turns the user's certificate into a session token.
        /// </summary>
        public static string EasyProcessSIUI_OCSP_Validator { get; set; }

        public static string SelectedUserCertificateSerialNumber { get; private set; }
        public static string SelectedUserCertificateDate { get; private set; }
        public static string SelectedUserCertificateIssuer { get; private set; }

        private static X509Certificate2 _userCertificate;

        /// <summary>
        /// Chooses the certificate from the current user's personal store: one with a private key
        /// that is valid now, the newest first. The choice is kept, and reconnect chooses again.
        /// Null when the store holds none.
        /// </summary>
        public static X509Certificate2 GetUserCertificate(bool reconnect)
        {
            if (_userCertificate != null && !reconnect)
                return _userCertificate;

            using (var store = new X509Store(StoreName.My, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadOnly);
                var now = DateTime.Now;
                _userCertificate = store.Certificates
                    .Where(c => c.HasPrivateKey && c.NotBefore <= now && now <= c.NotAfter)
                    .OrderByDescending(c => c.NotBefore)
                    .FirstOrDefault();
            }
            SelectedUserCertificateSerialNumber = _userCertificate?.SerialNumber;
            SelectedUserCertificateDate = _userCertificate?.GetExpirationDateString();
            SelectedUserCertificateIssuer = _userCertificate?.Issuer;
            return _userCertificate;
        }

        /// <summary>
        /// CMS (PKCS#7) signature of the data with the chosen certificate; the data is enclosed.
        /// </summary>
        public static byte[] ApplySignature(byte[] data)
        {
            var signedCms = new SignedCms(new ContentInfo(data), false);
            signedCms.ComputeSignature(new CmsSigner(GetUserCertificate(false)));
            return signedCms.Encode();
        }

        /// <summary>
        /// Null when no certificate is chosen. Otherwise POSTs the certificate (DER) to the OCSP
        /// validator over TLS with that certificate as client certificate and the user's credentials
        /// as Basic authorization; the response text is the token. A refusal throws.
        /// </summary>
        public static string GetServerToken(string userName, string password, bool reconnect)
        {
            var certificate = GetUserCertificate(reconnect);
            if (certificate == null)
                return null;

            using (var handler = new HttpClientHandler())
            {
                handler.ClientCertificateOptions = ClientCertificateOption.Manual;
                handler.ClientCertificates.Add(certificate);
                using (var client = new HttpClient(handler))
                {
                    var request = new HttpRequestMessage(HttpMethod.Post, EasyProcessSIUI_OCSP_Validator);
                    request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.ASCII.GetBytes($"{userName}:{password}")));
                    request.Content = new ByteArrayContent(certificate.RawData);
                    request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/pkix-cert");
                    using (var response = client.Send(request))
                    using (var reader = new StreamReader(response.EnsureSuccessStatusCode().Content.ReadAsStream()))
                    {
                        return reader.ReadToEnd().Trim();
                    }
                }
            }
        }
    }
}
