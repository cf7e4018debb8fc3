/*
 * Collection of redirect URIs, read from redirectUri entries and keyed by the URI string.
 * CreateNewElement supplies empty elements for the framework to fill, and Add appends one through
 * BaseAdd.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    [ConfigurationCollection(typeof(RedirectUriElement), AddItemName = "redirectUri", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    internal class RedirectUriElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new RedirectUriElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((RedirectUriElement)element).Value;
        }

        internal void Add(RedirectUriElement redirectUri)
        {
            base.BaseAdd(redirectUri);
        }
    }
}
