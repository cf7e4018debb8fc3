/*
 * Collection of allowed grant types, read from grantType entries and keyed by name.
 * CreateNewElement gives the framework an empty element to fill, and Add appends through BaseAdd.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    [ConfigurationCollection(typeof(GrantTypeElement), AddItemName = "grantType", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    internal class GrantTypeElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new GrantTypeElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((GrantTypeElement)element).Name;
        }

        internal void Add(GrantTypeElement grantType)
        {
            base.BaseAdd(grantType);
        }
    }
}
