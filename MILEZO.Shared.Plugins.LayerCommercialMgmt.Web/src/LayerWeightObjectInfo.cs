/*
 * Adds UniformityPercentage and Comment metadata to the shared weight rules, and builds both with
 * a false flag.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Production.Weight;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web
{
    public class LayerWeightObjectInfo : WeightObjectInfo
    {
        private const int CommentMaxLength = 250;
        /// <summary>
        /// The range ends at 1m, so 0.85 fits and 85 does not.
        /// </summary>
        public virtual NumericPropMetadata UniformityPercentage => new NumericPropMetadata(false, 0, 1m);
        public virtual StringPropMetadata Comment => new StringPropMetadata(false, CommentMaxLength);
    }
}
