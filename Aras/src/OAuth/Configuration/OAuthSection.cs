/*
 * Root configuration section. It joins the server, discovery, token validation and client settings
 * under one server id, which defaults to "OAuthServer". Each nested property returns an element
 * with default values when its tag is absent.
 */
using System;
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    internal class OAuthSection : ConfigurationSection
    {
        /// <summary>
        /// The value is still read and defaults to true. The Obsolete attribute makes each read a
        /// compiler warning, and its message says the value is to be treated as always true.
        /// </summary>
        [ConfigurationProperty("enabled", DefaultValue = true), Obsolete("Obsolete since 11 SP14. Property is considered to be always set in true.")]
        internal bool Enabled => (bool)this["enabled"];

        [ConfigurationProperty("serverId", DefaultValue = "OAuthServer")]
        internal string ServerId => (string)this["serverId"];

        [ConfigurationProperty("server")]
        internal ServerElement Server => (ServerElement)this["server"];

        [ConfigurationProperty("discovery")]
        internal DiscoveryElement Discovery => (DiscoveryElement)this["discovery"];

        [ConfigurationProperty("tokenValidation")]
        internal TokenValidationElement TokenValidation => (TokenValidationElement)this["tokenValidation"];

        [ConfigurationProperty("client")]
        internal ClientElement Client => (ClientElement)this["client"];
    }
}
