/*
 * Values derived for the water/feed display: the batch day set by SetWfr, plus the feed and water
 * day-to-day differences, which are null when either day lacks a value.
 */
using System.Runtime.Serialization;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview
{
    public class WfrOtherInfo
    {
        [DataMember]
        public int? BatchDay { get; set; }

        [DataMember]
        public decimal? FeedConsumptionDiff { get; set; }

        [DataMember]
        public decimal? WaterConsumptionDiff { get; set; }
    }
}
