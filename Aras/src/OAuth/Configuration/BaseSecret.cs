/*
 * Empty base type shared by secret kinds such as CertificateSecret, so a client can hold any of
 * them.
 */
namespace Aras.OAuth.Configuration
{
    internal class BaseSecret
    {
    }
}
