/*
 * Collection of scopes read from scope entries and keyed by name. The server's scope list and a
 * client's allowed scopes both use it, and Add appends through BaseAdd.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    [ConfigurationCollection(typeof(ScopeElement), AddItemName = "scope", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    internal class ScopeElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new ScopeElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ScopeElement)element).Name;
        }

        internal void Add(ScopeElement scope)
        {
            base.BaseAdd(scope);
        }
    }
}
