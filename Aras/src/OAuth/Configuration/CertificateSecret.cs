/*
 * Secret backed by an X.509 certificate that loads lazily: the Lazy factory runs on the first read
 * of Certificate, not at construction. The one-argument constructor leaves AssertionTokenLifetime
 * at its default of 0.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace Aras.OAuth.Configuration
{
    internal partial class CertificateSecret : BaseSecret
    {
        internal CertificateSecret(Lazy<X509Certificate2> certificate)
        {
            _certificate = certificate;
        }

        internal CertificateSecret(Lazy<X509Certificate2> certificate, int assertionTokenLifetime)
        {
            _certificate = certificate;
            AssertionTokenLifetime = assertionTokenLifetime;
        }

        internal X509Certificate2 Certificate => _certificate.Value;
        internal int AssertionTokenLifetime { get; }
    }
}
