using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Production.SplitGender
{
    /// <summary>
    /// Field rules for gender-split records.
    /// </summary>
    public class SplitGenderObjectInfo
    {
        public virtual ObjectPropMetadata LocationId => new ObjectPropMetadata(deflt: true);
        public virtual TickPropMetadata ActivityTick => new TickPropMetadata(deflt: true);
        /// <summary>
        /// At least one female is required, and at most 999999.
        /// </summary>
        public virtual NumericPropMetadata NumberOfFemale => new NumericPropMetadata(deflt: true, min: 1, max: 999999);
    }
}
