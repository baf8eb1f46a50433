/*
 * Version bounds for one client platform, each given both as an int and as a string.
 */
using MILEZO.Shared.Core.Data.Version;

namespace MILEZO.MOB.Api.Versions.Client
{
    public class ClientVersionInfoData : IClientVersionInfoData
    {
        public int Min { get; set; }
        public string MinStr { get; set; }
        public int Current { get; set; }
        public string CurrentStr { get; set; }
    }
}
