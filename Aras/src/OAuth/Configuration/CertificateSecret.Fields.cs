using System;
using System.Security.Cryptography.X509Certificates;

namespace Aras.OAuth.Configuration
{
    internal partial class CertificateSecret
    {
        /// <summary>
        /// Built on first access and then kept for this instance.
        /// </summary>
        private readonly Lazy<X509Certificate2> _certificate;
    }
}
