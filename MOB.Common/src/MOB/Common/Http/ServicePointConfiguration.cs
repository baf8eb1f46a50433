using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace MOB.Common.Http
{
    /// <summary>
    /// Public-key pinning for the TLS connections of the process: once started, a server
    /// certificate is accepted only when it is valid and its public key is the one set with
    /// <see cref="SetPublicKey"/> (hex text, case ignored).
    /// </summary>
    public class ServicePointConfiguration : IServicePointConfiguration
    {
        private string mPublicKey;

        public void SetPublicKey(string publicKey)
        {
            mPublicKey = publicKey;
        }

        public void Start()
        {
            ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;
        }

        private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors != SslPolicyErrors.None || certificate == null)
            {
                return false;
            }
            return string.Equals(certificate.GetPublicKeyString(), mPublicKey, StringComparison.OrdinalIgnoreCase);
        }
    }
}
