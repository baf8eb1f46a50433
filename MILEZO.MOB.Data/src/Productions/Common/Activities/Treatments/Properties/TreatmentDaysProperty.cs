/*
 * Exposes a treatment's number of treatment days as a whole-number numeric property measured in
 * days, with bounds from the numeric metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Treatments.Properties
{
    public static class TreatmentDaysProperty
    {
        public static readonly string METADATA_ID = "treatmentdays";
    }

    public class TreatmentDaysProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, ITreatment
    {
        protected override decimal? InternalValue
        {
            get { return Obj.TreatmentDays; }
            // The decimal-to-int cast truncates toward zero, so 3.9 is stored as 3 days, and a
            // value outside the int range throws OverflowException.
            set { Obj.TreatmentDays = (int?)value; }
        }

        public TreatmentDaysProperty(NumericPropMetadata propMeta)
        {
            Metadata = new ObjMetadata
            {
                Id = TreatmentDaysProperty.METADATA_ID,
                Name = TreatmentDaysProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.TreatmentPropertyName_TreatmentDays,
                ValueType = DataType.NumericV2,
                Unit = new Day(),
                Required = propMeta.Required,
                Precision = 0
            };

            // Min and Max are copied as given, and the Precision of 0 above keeps the displayed
            // value whole.
            Min = propMeta.Min;
            Max = propMeta.Max;
        }
    }
}
