/*
 * V2 weight metadata that adds its own virtual Uniformity property built with true, declared
 * separately from the one in V1.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V2.Weight
{
    public class TurkeyWeightObjectInfoV2 : TurkeyWeightObjectInfo
    {
        public virtual ObjectPropMetadata Uniformity
        {
            get
            {
                return new ObjectPropMetadata(true);
            }
        }
    }
}
