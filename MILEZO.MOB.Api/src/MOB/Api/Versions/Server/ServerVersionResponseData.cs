/*
 * Holds the version string reported by the server.
 */
using MILEZO.Shared.Core.Data.Version;

namespace MILEZO.MOB.Api.Versions.Server
{
    public class ServerVersionResponseData : IVersionResponseData
    {
        public string Version { get; set; }
    }
}
