/*
 * Shows a medicament's treatment period as a whole number of days. The model's nullable int is
 * exposed as the decimal the numeric base works with, and the range comes from the shared
 * medicament info.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Plugins.Main.Medicament;
using System;

namespace MILEZO.MOB.Data.Masterdata.Medicaments.Property
{
    public class TreatmentDaysProperty : BaseTypeNumericObjProperty<Medicament>
    {
        public static readonly string METADATA_ID = "treatmentdays";
        /// <summary>
        /// The (int?) cast on set drops the fraction, so 2.7 becomes 2. A decimal outside int range
        /// throws OverflowException, and null stays null.
        /// </summary>
        protected override decimal? InternalValue
        {
            get { return (decimal?)Obj.TreatmentDays; }
            set { Obj.TreatmentDays = (int?)value; }
        }

        public TreatmentDaysProperty()
        {
            var info = new MedicamentObjectInfo();
            // Precision 0 and the Day unit present the value as whole days.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.MedicamentPropertyName_TreatmentDays,
                ValueType = DataType.NumericV2,
                Unit = new Day(),
                Precision = 0,
                Required = info.TreatmentDays.Required
            };

            // Bounds come from the shared info, so range rules are changed there, not here.
            Min = info.TreatmentDays.Min;
            Max = info.TreatmentDays.Max;
        }
    }
}
