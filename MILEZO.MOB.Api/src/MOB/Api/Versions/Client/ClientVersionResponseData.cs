/*
 * Holds the version info for each of three platforms: Android, iOS and web.
 */
using MILEZO.Shared.Core.Data.Version;

namespace MILEZO.MOB.Api.Versions.Client
{
    public class ClientVersionResponseData : IClientVersionResponseData
    {
        public ClientVersionResponseData()
        {
            // All three start as empty info objects, so they are not null unless a setter replaces
            // them.
            Android = new ClientVersionInfoData();
            IOS = new ClientVersionInfoData();
            Web = new ClientVersionInfoData();
        }

        public IClientVersionInfoData Android { get; set; }
        public IClientVersionInfoData IOS { get; set; }
        public IClientVersionInfoData Web { get; set; }
    }
}
