/*
 * Version 3 weight metadata for ducks: instead of the mandatory Uniformity of V1 and V2, it adds
 * an optional uniformity fraction and an optional comment.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V3.Weight
{
    public class DuckWeightObjectInfoV3 : DuckWeightObjectInfo
    {
        #region Properties

        /// <summary>
        /// The bounds are zero and one, so a uniformity of 85% is given as 0.85, and a value of 85
        /// lies outside the declared range.
        /// </summary>
        public virtual NumericPropMetadata UniformityPercentage =>
            new NumericPropMetadata(mandatory: false, minValue: decimal.Zero, maxValue: decimal.One);

        /// <summary>
        /// The comment may hold up to 250 characters.
        /// </summary>
        public virtual StringPropMetadata Comment =>
            new StringPropMetadata(mandatory: false, maxLength: 250);

        #endregion // Properties
    }
}
