/*
 * Base for configuration objects that carry a server identifier, which is set once at construction
 * and read-only afterwards.
 */
namespace Aras.OAuth.Configuration
{
    internal class BaseConfiguration
    {
        internal BaseConfiguration(string serverId)
        {
            ServerId = serverId;
        }

        internal string ServerId { get; }
    }
}
