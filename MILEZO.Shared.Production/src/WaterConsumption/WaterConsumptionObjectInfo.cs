/*
 * Lists the field rules for a daily water consumption record, namely a mandatory total, two
 * mandatory yes/no flags for additive and water treatment, and optional free-text comments of up
 * to 250 characters.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Production.WaterConsumption
{
    public class WaterConsumptionObjectInfo
    {
        public virtual ObjectPropMetadata LocationId => new ObjectPropMetadata(mandatory: true);
        public virtual TickPropMetadata ActivityTick => new TickPropMetadata(mandatory: true);

        public virtual NumericPropMetadata TotalWaterConsumption => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 99999999);
        /// <summary>
        /// The flag is mandatory, but its comment field is optional, and nothing here requires a
        /// comment when the flag is true.
        /// </summary>
        public virtual BooleanPropMetadata Additive => new BooleanPropMetadata(mandatory: true);
        public virtual StringPropMetadata AdditiveComment => new StringPropMetadata(mandatory: false, maxLength: 250);
        public virtual BooleanPropMetadata WaterTreatment => new BooleanPropMetadata(mandatory: true);
        public virtual StringPropMetadata WaterTreatmentComment => new StringPropMetadata(mandatory: false, maxLength: 250);
        public virtual StringPropMetadata Comment => new StringPropMetadata(mandatory: false, maxLength: 250);
    }
}
