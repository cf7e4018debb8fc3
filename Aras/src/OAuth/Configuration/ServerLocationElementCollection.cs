/*
 * Collection of server locations, read from serverLocation entries and keyed by URL. Unlike the
 * other collections here, it offers no internal Add method.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    [ConfigurationCollection(typeof(ServerLocationElement), AddItemName = "serverLocation", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    internal class ServerLocationElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new ServerLocationElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ServerLocationElement)element).Url;
        }
    }
}
