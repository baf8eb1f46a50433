using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems
{
    /// <summary>
    /// <see cref="BaseFarmModel"/>
    /// <para>
    /// This class represents a LocationCleaningDrinkingSystem Api model.
    /// </para>
    /// </summary>
    public class LocationCleaningDrinkingSystem : BaseFarmModel
    {
        /// <summary>
        /// The Id of the location where the activity took place.
        /// </summary>
        public string LocationId { get; set; }

        /// <summary>
        /// The Id of the cleaning substance that is linked to this activity.
        /// </summary>
        public string CleaningSubstanceId { get; set; }

        /// <summary>
        /// A description of the activity.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// The dosage of the cleaning substance.
        /// </summary>
        public decimal? Dosage { get; set; }

        /// <summary>
        /// The actual method used to clean drinking nipples.
        /// </summary>
        public string Method { get; set; }

        /// <summary>
        /// The Id of the service provider that is linked to this activity.
        /// </summary>
        public string ServiceProviderId { get; set; }

        /// <summary>
        /// The service number.
        /// </summary>
        public string ServiceNo { get; set; }

        /// <summary>
        /// When the activity took place.
        /// </summary>
        public long? ActivityTick { get; set; }
    }
}
