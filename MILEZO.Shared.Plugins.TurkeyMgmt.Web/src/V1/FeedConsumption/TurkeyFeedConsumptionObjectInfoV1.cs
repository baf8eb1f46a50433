/*
 * V1 feed consumption metadata that passes false for SiloId and clears Required on
 * TotalFeedConsumption. It also adds Gender and FeedConsumptionPerAnimal, mirroring the V1 request
 * fields.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.FeedConsumption
{
    public class TurkeyFeedConsumptionObjectInfoV1 : TurkeyFeedConsumptionObjectInfo
    {
        public override ObjectPropMetadata SiloId
        {
            get
            {
                return new ObjectPropMetadata(false);
            }
        }
        
        /// <summary>
        /// Gender and FeedConsumptionPerAnimal are new non-virtual members, so subclasses cannot
        /// override them.
        /// </summary>
        public ObjectPropMetadata Gender
        {
            get
            {
                return new ObjectPropMetadata(true);
            }
        }

        public NumericPropMetadata FeedConsumptionPerAnimal
        {
            get
            {
                return new NumericPropMetadata(false, 0, 9999);
            }
        }

        /// <summary>
        /// Reuses the inherited metadata and changes only Required, so every other setting the base
        /// returns stays in place.
        /// </summary>
        public override NumericPropMetadata TotalFeedConsumption
        {
            get
            {
                var metadata = base.TotalFeedConsumption;
                metadata.Required = false;
                return metadata;
            }
        }
    }
}
