/*
 * Version 3 weight metadata. It adds UniformityPercentage, built with false, 0 and 1, and Comment,
 * built with false and 250.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V3.Weight
{
    public class BroilerWeightObjectInfoV3 : BroilerWeightObjectInfo
    {
        public virtual NumericPropMetadata UniformityPercentage => new NumericPropMetadata(false, 0, 1);

        public virtual StringPropMetadata Comment => new StringPropMetadata(false, 250);
    }
}
