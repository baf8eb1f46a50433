/*
 * Holds one location's batch readings for a single day as a serializable record. The landscape
 * property classes read and write its fields through their InternalValue accessors.
 */
using System.Runtime.Serialization;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape
{
    /// <summary>
    /// With DataContract, only members marked DataMember are serialized, so a new field needs that
    /// attribute to be carried across.
    /// </summary>
    [DataContract]
    public class HousesDailyBatchByTime
    {
        [DataMember]
        public string LocationName { get; set; }

        [DataMember]
        public string BatchName { get; set; }

        /// <summary>
        /// BatchDay is an int? here, but BatchDayProperty exposes it as decimal? and casts back on
        /// write.
        /// </summary>
        [DataMember]
        public int? BatchDay { get; set; }

        [DataMember]
        public bool IsGenderBased { get; set; }

        /// <summary>
        /// The readings are nullable, so a missing measurement stays distinct from a real zero.
        /// </summary>
        [DataMember]
        public decimal? DeadBirds { get; set; }

        [DataMember]
        public decimal? MaleDeadBirds { get; set; }

        [DataMember]
        public decimal? FemaleDeadBirds { get; set; }

        [DataMember]
        public decimal? Weight { get; set; }

        [DataMember]
        public decimal? MaleWeight { get; set; }

        [DataMember]
        public decimal? FemaleWeight { get; set; }

        [DataMember]
        public decimal? WaterConsumption { get; set; }

        [DataMember]
        public decimal? FeedConsumption { get; set; }

        [DataMember]
        public decimal? Temperature { get; set; }

        [DataMember]
        public decimal? Humidity { get; set; }

        [DataMember]
        public decimal? TotalEggCount { get; set; }

        [DataMember]
        public decimal? EggWeight { get; set; }
    }
}
