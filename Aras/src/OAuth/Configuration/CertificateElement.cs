/*
 * Describes where a certificate comes from. It is either a file, whose path may be relative to the
 * configuration file that declared it, or a certificate store searched by name, location, find
 * type and find value. Once the framework has read the attributes, PostDeserialize checks that a
 * store source supplies all four store attributes. If one is missing it throws
 * ConfigurationErrorsException naming the first one. File sources get no check here, so FilePath
 * can arrive null or empty.
 */
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace Aras.OAuth.Configuration
{
    internal class CertificateElement : ConfigurationElement
    {
        [ConfigurationProperty("sourceType", DefaultValue = CertificateSourceType.File)]
        internal CertificateSourceType SourceType => (CertificateSourceType)this["sourceType"];

        [ConfigurationProperty("filePath")]
        internal string FilePath
        {
            get => (string)this["filePath"];
            set => this["filePath"] = value;
        }

        /// <summary>
        /// Resolves FilePath against the directory of the configuration file this element was
        /// loaded from. For example, a filePath of certs\sign.pfx in a file inside C:\site becomes
        /// C:\site\certs\sign.pfx, while a rooted path comes back unchanged.
        /// </summary>
        internal string AbsoluteFilePath
        {
            get
            {
                var path = FilePath;
                // A null or empty path is returned as is. Without this check, combining would give
                // either the bare configuration directory or, for null, an exception.
                if (string.IsNullOrEmpty(path))
                    return path;
                if (!Path.IsPathRooted(path))
                    path = Path.Combine(Path.GetDirectoryName(ElementInformation.Source), path);

                return path;
            }
        }

        [ConfigurationProperty("password")]
        internal string Password => (string)this["password"];

        [ConfigurationProperty("storeName")]
        internal StoreName? StoreName => (StoreName?)this["storeName"];

        [ConfigurationProperty("storeLocation")]
        internal StoreLocation? StoreLocation => (StoreLocation?)this["storeLocation"];

        [ConfigurationProperty("findType")]
        internal X509FindType? FindType => (X509FindType?)this["findType"];

        [ConfigurationProperty("findValue")]
        internal string FindValue => (string)this["findValue"];

        [ConfigurationProperty("validOnly", DefaultValue = true)]
        internal bool ValidOnly => (bool)this["validOnly"];

        /// <summary>
        /// Runs after the framework has filled in the attributes. The base call comes first so the
        /// framework's own post-processing still happens before these checks.
        /// </summary>
        protected override void PostDeserialize()
        {
            base.PostDeserialize();
          
            // The checks run in the order StoreName, StoreLocation, FindType, FindValue, so only
            // the first missing one is reported. The message uses the C# property name, such as
            // StoreName, rather than the attribute name storeName.
            if(SourceType == CertificateSourceType.CertificateStore)
            {
                if (!StoreName.HasValue)
                    throw new ConfigurationErrorsException(string.Format(CultureInfo.InvariantCulture, "Error configuring certificate from Certificate Store: {0} attribute is absent.", nameof(StoreName)));
                if (!StoreLocation.HasValue)
                    throw new ConfigurationErrorsException(string.Format(CultureInfo.InvariantCulture, "Error configuring certificate from Certificate Store: {0} attribute is absent.", nameof(StoreLocation)));
                if (!FindType.HasValue)
                    throw new ConfigurationErrorsException(string.Format(CultureInfo.InvariantCulture, "Error configuring certificate from Certificate Store: {0} attribute is absent.", nameof(FindType)));
                // FindValue is a string, so an empty value counts as absent, just like a missing
                // attribute.
                if (string.IsNullOrEmpty(FindValue))
                    throw new ConfigurationErrorsException(string.Format(CultureInfo.InvariantCulture, "Error configuring certificate from Certificate Store: {0} attribute is absent.", nameof(FindValue)));
            }
        }
    }
}
