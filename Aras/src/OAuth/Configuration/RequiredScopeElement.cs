/*
 * Adds optional onUrl and onSoapAction attributes to a scope name. Together with the name, they
 * form the element's key in RequiredScopeElementCollection.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    internal class RequiredScopeElement : ScopeElement
    {
        [ConfigurationProperty("onUrl")]
        internal string OnUrl => (string)this["onUrl"];

        [ConfigurationProperty("onSoapAction")]
        internal string OnSoapAction => (string)this["onSoapAction"];
    }
}
