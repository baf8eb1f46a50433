/*
 * V1 weight metadata that adds a virtual Uniformity property built with true. V2 declares this
 * property again rather than sharing it.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.Weight
{
    public class TurkeyWeightObjectInfoV1 : TurkeyWeightObjectInfo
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
