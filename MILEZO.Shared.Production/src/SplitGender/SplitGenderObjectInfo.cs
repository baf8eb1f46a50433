/*
 * Declares the required fields of a split-gender record, a location, an activity tick and a female
 * count from 1 to 999999.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Production.SplitGender
{
    public class SplitGenderObjectInfo
    {
        public virtual ObjectPropMetadata LocationId => new ObjectPropMetadata(mandatory: true);
        public virtual TickPropMetadata ActivityTick => new TickPropMetadata(mandatory: true);
        public virtual NumericPropMetadata NumberOfFemale => new NumericPropMetadata(mandatory: true, minValue: 1, maxValue: 999999);
    }
}
