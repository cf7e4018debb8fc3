/*
 * Wraps the required certificate used for token signing; the certificate's own checks run when it
 * is read.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    internal class TokenSigningElement : ConfigurationElement
    {
        [ConfigurationProperty("certificate", IsRequired = true)]
        internal CertificateElement Certificate => (CertificateElement)this["certificate"];
    }
}
