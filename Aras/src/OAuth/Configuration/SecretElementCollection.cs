/*
 * Collection of secrets read from secret entries. GetElementKey both checks the secret type and
 * derives the key, so an unsupported type fails whenever the framework asks for a key.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    [ConfigurationCollection(typeof(SecretElement), AddItemName = "secret", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    internal class SecretElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new SecretElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            var secret = (SecretElement)element;
            // Only these two type strings are accepted, and for them the key is the certificate's
            // FilePath, so secrets are told apart by file path. Any other type throws
            // ConfigurationErrorsException.
            if (secret.Type == "JwtBearerAssertionClientSecret" || secret.Type == "JwtBearerAssertionServerSecret")
                return secret.Certificate.FilePath;

            throw new ConfigurationErrorsException("Secret type is not supported");
        }

        internal void Add(SecretElement secret)
        {
            base.BaseAdd(secret);
        }
    }
}
