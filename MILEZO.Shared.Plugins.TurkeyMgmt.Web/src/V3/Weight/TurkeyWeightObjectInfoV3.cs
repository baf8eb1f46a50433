/*
 * V3 weight metadata with no Uniformity property. It adds a numeric UniformityPercentage and a
 * Comment.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V3.Weight
{
    public class TurkeyWeightObjectInfoV3 : TurkeyWeightObjectInfo
    {
        /// <summary>
        /// Passes false with 0 and 1 as its numeric arguments. Comment takes 250, the same size as
        /// the campylobacter Description.
        /// </summary>
        public virtual NumericPropMetadata UniformityPercentage
        {
            get
            {
                return new NumericPropMetadata(false, 0, 1m);
            }
        }

        public virtual StringPropMetadata Comment
        {
            get
            {
                return new StringPropMetadata(false, 250);
            }
        }
    }
}
