/*
 * Version 2 feed consumption metadata. Only SiloId is replaced, with metadata built with false on
 * each read.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V2.FeedConsumption
{
    public class BroilerFeedConsumptionObjectInfoV2 : BroilerFeedConsumptionObjectInfo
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
