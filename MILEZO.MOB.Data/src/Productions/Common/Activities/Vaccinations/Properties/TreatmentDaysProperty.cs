/*
 * Maps a vaccination's whole-number count of treatment days to a numeric property measured in
 * days. Precision is 0, and the required flag and bounds come from the settings metadata.
 */
using System;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations.Properties
{
    public static class TreatmentDaysProperty
    {
        public static readonly string METADATA_ID = "treatmentdays";
    }

    public class TreatmentDaysProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IVaccination
    {
        protected override decimal? InternalValue
        {
            get { return Obj.TreatmentDays; }
            // The explicit decimal-to-int conversion drops the fraction toward zero, so 2.7 is
            // stored as 2 and -2.7 as -2. Null stays null, and a value beyond int range throws
            // OverflowException.
            set { Obj.TreatmentDays = (int?)value; }
        }

        public TreatmentDaysProperty(NumericPropMetadata propMeta)
        {
            Metadata = new ObjMetadata
            {
                Id = TreatmentDaysProperty.METADATA_ID,
                Name = TreatmentDaysProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.VaccinationPropertyName_TreatmentDays,
                ValueType = DataType.NumericV2,
                Unit = new Day(),
                Required = propMeta.Required,
                Precision = 0
            };

            // Both bounds come from propMeta, while the object's field holds only whole days.
            Min = propMeta.Min;
            Max = propMeta.Max;
        }
    }
}
