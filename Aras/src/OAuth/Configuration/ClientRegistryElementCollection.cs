/*
 * Keyed collection of client registrations, read from clientRegistry entries. CreateNewElement
 * supplies an empty element for the framework to fill, GetElementKey keys each entry by its id,
 * and Add appends a registration through BaseAdd.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    [ConfigurationCollection(typeof(ClientRegistryElement), AddItemName = "clientRegistry", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    internal class ClientRegistryElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new ClientRegistryElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ClientRegistryElement)element).Id;
        }

        internal void Add(ClientRegistryElement clientRegistry)
        {
            base.BaseAdd(clientRegistry);
        }
    }
}
