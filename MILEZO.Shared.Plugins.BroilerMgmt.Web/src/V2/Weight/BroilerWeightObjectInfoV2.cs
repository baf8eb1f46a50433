/*
 * Version 2 weight metadata, adding a virtual Uniformity entry built with true.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V2.Weight
{
    public class BroilerWeightObjectInfoV2 : BroilerWeightObjectInfo
    {
        public virtual ObjectPropMetadata Uniformity => new ObjectPropMetadata(true);
    }
}
