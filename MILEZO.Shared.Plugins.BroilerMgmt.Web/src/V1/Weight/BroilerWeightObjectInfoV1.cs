/*
 * Version 1 weight metadata, adding a virtual Uniformity entry built with true.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Weight
{
    public class BroilerWeightObjectInfoV1 : BroilerWeightObjectInfo
    {
        public virtual ObjectPropMetadata Uniformity => new ObjectPropMetadata(true);
    }
}
