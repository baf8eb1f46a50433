/*
 * V2 feed metadata that only passes false for SiloId. Unlike V1, it leaves TotalFeedConsumption
 * and everything else as inherited.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V2.FeedConsumption
{
    public class TurkeyFeedConsumptionObjectInfoV2 : TurkeyFeedConsumptionObjectInfo
    {
        public override ObjectPropMetadata SiloId
        {
            get
            {
                return new ObjectPropMetadata(false);
            }
        }
    }
}
