/*
 * Version 1 feed consumption metadata. It replaces SiloId's metadata with one built with false,
 * adds FeedConsumptionPerAnimal built with 0 and 9999, and clears Required on
 * TotalFeedConsumption.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.FeedConsumption
{
    public class BroilerFeedConsumptionObjectInfoV1 : BroilerFeedConsumptionObjectInfo
    {
        public override ObjectPropMetadata SiloId
        {
            get
            {
                return new ObjectPropMetadata(false);
            }
        }

        public NumericPropMetadata FeedConsumptionPerAnimal =>
            new NumericPropMetadata(false, 0, 9999);

        public override NumericPropMetadata TotalFeedConsumption
        {
            get
            {
                // Starting from the base metadata keeps its other settings as defined there, so
                // only Required changes.
                var meta = base.TotalFeedConsumption;
                meta.Required = false;
                return meta;
            }
        }
    }
}
