using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Production.WaterConsumption
{
    /// <summary>
    /// Field rules for water consumption records.
    /// </summary>
    public class WaterConsumptionObjectInfo
    {
        public virtual ObjectPropMetadata LocationId => new ObjectPropMetadata(deflt: true);
        public virtual TickPropMetadata ActivityTick => new TickPropMetadata(deflt: true);

        /// <summary>
        /// Total water consumption must lie between 0 and 99999999 inclusive.
        /// </summary>
        public virtual NumericPropMetadata TotalWaterConsumption => new NumericPropMetadata(deflt: true, min: 0, max: 99999999);
        public virtual BooleanPropMetadata Additive => new BooleanPropMetadata(deflt: true);
        /// <summary>
        /// Each free-text comment field allows at most 250 characters.
        /// </summary>
        public virtual StringPropMetadata AdditiveComment => new StringPropMetadata(stringLength: 250);
        public virtual BooleanPropMetadata WaterTreatment => new BooleanPropMetadata(deflt: true);
        public virtual StringPropMetadata WaterTreatmentComment => new StringPropMetadata(stringLength: 250);
        public virtual StringPropMetadata Comment => new StringPropMetadata(stringLength: 250);
    }
}
