/*
 * Whole-number descriptor for a vaccine's treatment length in days. Its bounds and its required
 * flag come from the shared VaccineObjectInfo, and Precision 0 with the Day unit makes editors
 * treat it as a count of days.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Plugins.Main.Vaccine;
using static MILEZO.MOB.Data.Resources.PropertyStrings;

namespace MILEZO.MOB.Data.Masterdata.Vaccines.Property
{
    public class TreatmentDaysProperty : BaseTypeNumericObjProperty<Vaccine>
    {
        public static readonly string METADATA_ID = "treatmentdays";

        /// <summary>
        /// The numeric base works in decimal while the model keeps an int, so values are converted
        /// in both directions.
        /// </summary>
        protected override decimal? InternalValue
        {
            get => Obj.TreatmentDays;
            // The cast drops any fraction toward zero; for example 2.7 becomes 2, and null stays
            // null.
            set => Obj.TreatmentDays = (int?)value;
        }

        public TreatmentDaysProperty()
        {
            var objInfo = new VaccineObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = VaccinePropertyName_TreatmentDays,

                ValueType = DataType.NumericV2,
                Unit = new Day(),
                Precision = 0,
                Required = objInfo.TreatmentDays.Required
            };
            // The bounds come from the shared definition, so valid ranges match the shared vaccine
            // rules.
            Min = objInfo.TreatmentDays.Min;
            Max = objInfo.TreatmentDays.Max;
        }
    }
}
