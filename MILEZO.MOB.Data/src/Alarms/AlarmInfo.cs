/*
 * Holds one alarm for a farm as stored on the device, filled from the alarms API and sent back to
 * it by the two extension classes beside it.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Alarms {
    public class AlarmInfo : BaseFarmModel{
        public string LocationId { get; set; }
        public string Where { get; set; }
        public int? LocationType { get; set; }
        public string HouseName { get; set; }
        public string SectionName { get; set; }
        public string PenName { get; set; }
        public int Group { get; set; }
        public int Code { get; set; }
        /// <summary>
        /// Category, Type and State keep enum values as nullable ints; ToApiModel casts them back
        /// to enums, while LocationType and SourceType are only read from the server and never
        /// sent.
        /// </summary>
        public int? Category { get; set; }
        public string CategoryName { get; set; }
        public int? Type { get; set; }
        public int? State { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The three tick fields are copied unchanged between this model and the API data, and the
        /// tick properties show them as read-only date and time values.
        /// </summary>
        public long? ActivatedTick { get; set; }
        public long? DeactivatedTick { get; set; }
        public long? AcknowledgedTick { get; set; }
        public string ParameterVal { get; set; }
        public string ParameterStr { get; set; }
        public int? SourceType { get; set; }
    }
}
