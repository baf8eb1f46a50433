/*
 * Weight metadata built on WeightObjectInfo that adds a virtual Gender property. The versioned
 * subclasses add their own uniformity properties on top.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Production.Weight;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web
{
    public class TurkeyWeightObjectInfo : WeightObjectInfo
    {
        public virtual ObjectPropMetadata Gender
        {
            get
            {
                return new ObjectPropMetadata(true);
            }
        }

    }
}
