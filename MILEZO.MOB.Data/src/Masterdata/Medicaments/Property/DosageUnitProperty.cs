/*
 * Presents a medicament's dosage unit as one of a fixed set of labeled DosageUnit values. The
 * model keeps the unit as a nullable int, and InternalValue passes that int through unchanged, so
 * the enum type parameter only names which values the base may offer. The metadata marks the
 * property as an enum, and the constructor fills the value-to-label map.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Medicament;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Masterdata.Medicaments.Property
{
    public class DosageUnitProperty : BaseTypeEnumObjProperty<Medicament, DosageUnit>
    {
        /// <summary>
        /// Serves as both Id and Name, the key under which this property is known.
        /// </summary>
        public static readonly string METADATA_ID = "dosageunit";
        /// <summary>
        /// There is no cast or range check either way. Null means no unit is set, and an int with
        /// no label in Enums is still stored and returned as it is.
        /// </summary>
        protected override int? InternalValue
        {
            get { return Obj.DosageUnit; }
            set { Obj.DosageUnit = value; }
        }

        public DosageUnitProperty()
        {
            // Only DosageUnit's required flag is read from the shared info.
            var info = new MedicamentObjectInfo();
            // Whether a unit must be chosen is decided by the shared info, not here.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.MedicamentPropertyName_DosageUnit,
                ValueType = DataType.Enum,
                Required = info.DosageUnit.Required
            };

            // Maps each enum value to its label. Units absent from this map have no option to
            // pick, so a new enum member needs an entry here too. Keys are the enum's int values,
            // so renumbering the enum changes what stored records mean.
            Enums = new Dictionary<int, string>
            {
                [(int)DosageUnit.GkgLiveWeight] = MasterDataPropertyStrings.DosageUnitPropertyDisplay_GkgLiveWeight,
                [(int)DosageUnit.MgkgLiveWeight] = MasterDataPropertyStrings.DosageUnitPropertyDisplay_MgkgLiveWeight,
                [(int)DosageUnit.MlkgLiveWeight] = MasterDataPropertyStrings.DosageUnitPropertyDisplay_MlkgLiveWeight,
                [(int)DosageUnit.MlAnimal] = MasterDataPropertyStrings.DosageUnitPropertyDisplay_MlAnimal,
                [(int)DosageUnit.LitterAnimal] = MasterDataPropertyStrings.DosageUnitPropertyDisplay_LitterAnimal,
                [(int)DosageUnit.MgAnimal] = MasterDataPropertyStrings.DosageUnitPropertyDisplay_MgAnimal,
                [(int)DosageUnit.GramAnimal] = MasterDataPropertyStrings.DosageUnitPropertyDisplay_GramAnimal,
                [(int)DosageUnit.KgAnimal] = MasterDataPropertyStrings.DosageUnitPropertyDisplay_KgAnimal,
                [(int)DosageUnit.MgkgFeed] = MasterDataPropertyStrings.DosageUnitPropertyDisplay_MgkgFeed,
                [(int)DosageUnit.GkgFeed] = MasterDataPropertyStrings.DosageUnitPropertyDisplay_GkgFeed,
                [(int)DosageUnit.MllWater] = MasterDataPropertyStrings.DosageUnitPropertyDisplay_MllWater,
                [(int)DosageUnit.GlWater] = MasterDataPropertyStrings.DosageUnitPropertyDisplay_GlWater,
                [(int)DosageUnit.Iu] = MasterDataPropertyStrings.DosageUnitPropertyDisplay_Iu
            };
        }
    }
}
