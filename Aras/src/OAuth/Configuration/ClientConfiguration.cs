/*
 * Client settings fixed at construction: the client id, its secret typed as the base type so any
 * secret kind fits, the server location URL, and the server id inherited from BaseConfiguration.
 */
namespace Aras.OAuth.Configuration
{
    internal class ClientConfiguration : BaseConfiguration
    {
        internal ClientConfiguration(string serverId, string id, BaseSecret secret, string serverLocationUrl) : base(serverId)
        {
            Id = id;
            Secret = secret;
            ServerLocationUrl = serverLocationUrl;
        }

        internal string Id { get; }
        internal BaseSecret Secret { get; }
        internal string ServerLocationUrl { get; }
    }
}
