/*
 * Maps a vaccine's nullable decimal dose to a numeric property with two decimal places, reading
 * and writing Obj.Dosage directly.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Vaccine;
using static MILEZO.MOB.Data.Resources.PropertyStrings;

namespace MILEZO.MOB.Data.Masterdata.Vaccines.Property
{
    /// <summary>
    /// Dosage with precision 2. Min, max and required all come from the shared vaccine info.
    /// </summary>
    public class DosageProperty : BaseTypeNumericObjProperty<Vaccine>
    {
        /// <summary>
        /// Shares the value "dosage" with the medicament dosage property, so the key alone does not
        /// tell the two apart.
        /// </summary>
        public static readonly string METADATA_ID = "dosage";

        protected override decimal? InternalValue
        {
            get => Obj.Dosage;
            set => Obj.Dosage = value;
        }

        public DosageProperty()
        {
            var objInfo = new VaccineObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = VaccinePropertyName_Dosage,

                ValueType = DataType.NumericV2,
                Precision = 2,
                Required = objInfo.Dosage.Required
            };
            // The limits are copied once when the property is built, so later changes to a
            // VaccineObjectInfo instance are not seen here.
            Min = objInfo.Dosage.Min;
            Max = objInfo.Dosage.Max;
        }
    }
}
