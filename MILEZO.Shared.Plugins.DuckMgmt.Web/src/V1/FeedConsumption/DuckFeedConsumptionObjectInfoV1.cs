/*
 * Version 1 feed-consumption metadata for ducks: it makes the silo and the total consumption
 * optional and adds an optional per-animal consumption field.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V1.FeedConsumption
{
    public class DuckFeedConsumptionObjectInfoV1 : DuckFeedConsumptionObjectInfo
    {
        #region Properties

        /// <summary>
        /// Silo becomes optional here; a new metadata object is built on every read of this
        /// property.
        /// </summary>
        public override ObjectPropMetadata SiloId => new ObjectPropMetadata(mandatory: false);

        /// <summary>
        /// Bounded between zero and 9999, matching the nullable FeedConsumptionPerAnimal on the V1
        /// request interface.
        /// </summary>
        public NumericPropMetadata FeedConsumptionPerAnimal =>
            new NumericPropMetadata(mandatory: false, minValue: decimal.Zero, maxValue: 9999M);

        public override NumericPropMetadata TotalFeedConsumption
        {
            get
            {
                NumericPropMetadata totalFeedConsumption = base.TotalFeedConsumption;
                // Only Required is cleared, so any range or other settings set by the base getter
                // carry over.
                totalFeedConsumption.Required = false;
                return totalFeedConsumption;
            }
        }

        public DuckFeedConsumptionObjectInfoV1() : base()
        {
        }

        #endregion // Properties
    }
}
