using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Production.Weight
{
    /// <summary>
    /// Field rules for weight records.
    /// </summary>
    public class WeightObjectInfo
    {
        public virtual ObjectPropMetadata LocationId => new ObjectPropMetadata(deflt: true);
        public virtual TickPropMetadata ActivityTick => new TickPropMetadata(deflt: true);
        /// <summary>
        /// Weight per animal must lie between 0 and 99999999 inclusive.
        /// </summary>
        public virtual NumericPropMetadata WeightPerAnimal => new NumericPropMetadata(deflt: true, min: 0, max: 99999999);
    }
}
