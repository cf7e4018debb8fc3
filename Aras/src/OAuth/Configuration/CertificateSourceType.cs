namespace Aras.OAuth.Configuration
{
    /// <summary>
    /// Where CertificateElement takes its certificate from.
    /// </summary>
    internal enum CertificateSourceType
    {
        File,
        CertificateStore
    }
}
