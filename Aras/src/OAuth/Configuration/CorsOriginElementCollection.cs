/*
 * Collection of allowed CORS origins, read from origin entries. Each entry is keyed by the origin
 * string itself, so identical origin text maps to one key. Add appends an element through BaseAdd.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    [ConfigurationCollection(typeof(CorsOriginElement), AddItemName = "origin", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    internal class CorsOriginElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new CorsOriginElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((CorsOriginElement)element).Value;
        }

        internal void Add(CorsOriginElement сorsOriginElement)
        {
            base.BaseAdd(сorsOriginElement);
        }
    }
}
