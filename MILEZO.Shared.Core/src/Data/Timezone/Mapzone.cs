/*
 * Pairs a Windows time zone ID with a territory value, using matching JSON names for both
 * Newtonsoft and data contract serialization.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace MILEZO.Shared.Core.Data.Timezone
{
    public class Mapzone
    {
        [JsonProperty("windows_zone")]
        [DataMember(Name= "windows_zone")]
        public string WindowsTzId { get; set; }

        [JsonProperty("territory")]
        [DataMember(Name= "territory")]
        public string Id { get; set; }
    }
}
