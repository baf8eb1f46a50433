/*
 * Exposes a medicament's dose as an editable numeric property that reads and writes Obj.Dosage
 * directly. The constructor builds its metadata with two decimal places and takes the required
 * flag and value range from MedicamentObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Medicament;
using System;

namespace MILEZO.MOB.Data.Masterdata.Medicaments.Property
{
    public class DosageProperty : BaseTypeNumericObjProperty<Medicament>
    {
        /// <summary>
        /// Key "dosage" for the numeric dose.
        /// </summary>
        public static readonly string METADATA_ID = "dosage";
        /// <summary>
        /// Passes straight through to the medicament, so a null dose is stored as null.
        /// </summary>
        protected override decimal? InternalValue
        {
            get { return Obj.Dosage; }
            set { Obj.Dosage = value; }
        }

        public DosageProperty()
        {
            // One info instance supplies Required, Min and Max, so all three limits come from the
            // same source.
            var info = new MedicamentObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.MedicamentPropertyName_Dosage,
                ValueType = DataType.NumericV2,
                Precision = 2,
                Required = info.Dosage.Required
            };

            // Value range comes from the shared medicament info, so limits change there, not here.
            Min = info.Dosage.Min;
            Max = info.Dosage.Max;
        }
    }
}
