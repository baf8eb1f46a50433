/*
 * Declares the required fields of a weight record, a location, an activity tick and a per-animal
 * weight from 0 to 99999999.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Production.Weight
{
    public class WeightObjectInfo
    {
        public virtual ObjectPropMetadata LocationId => new ObjectPropMetadata(mandatory: true);
        public virtual TickPropMetadata ActivityTick => new TickPropMetadata(mandatory: true);
        public virtual NumericPropMetadata WeightPerAnimal => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 99999999);
    }
}
