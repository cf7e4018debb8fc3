/*
 * Collection of required scopes read from scope entries. Each entry is keyed by its name, URL and
 * SOAP action together, so one scope name can appear several times with different targets.
 */
using System;
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    [ConfigurationCollection(typeof(RequiredScopeElement), AddItemName = "scope", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    internal class RequiredScopeElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new RequiredScopeElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            var requiredScopeElement = (RequiredScopeElement)element;

            // Joins the three parts and upper-cases the result, so keys that differ only in letter
            // case clash. A null part adds nothing: for example, name "api" with onUrl "/Server"
            // and no SOAP action gives "API/SERVER".
            return (requiredScopeElement.Name + requiredScopeElement.OnUrl + requiredScopeElement.OnSoapAction).ToUpperInvariant();
        }

        internal void Add(RequiredScopeElement requiredScopeElement)
        {
            base.BaseAdd(requiredScopeElement);
        }
    }
}
