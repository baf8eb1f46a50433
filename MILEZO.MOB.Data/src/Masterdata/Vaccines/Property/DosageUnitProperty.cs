/*
 * Enum descriptor for a vaccine's dosage unit. The model keeps the unit as a nullable integer, and
 * Enums maps each DosageUnit value, cast to int, to its localized display text, so editors can
 * offer the choices and show the stored one.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Vaccine;
using static MILEZO.MOB.Data.Resources.PropertyStrings;

namespace MILEZO.MOB.Data.Masterdata.Vaccines.Property
{
    public class DosageUnitProperty : BaseTypeEnumObjProperty<Vaccine, DosageUnit>
    {
        public static readonly string METADATA_ID = "dosageunit";

        /// <summary>
        /// The model stores the enum's integer value; null means no unit has been chosen.
        /// </summary>
        protected override int? InternalValue
        {
            get => Obj.DosageUnit;
            set => Obj.DosageUnit = value;
        }

        public DosageUnitProperty()
        {
            var objInfo = new VaccineObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = VaccinePropertyName_DosageUnit,

                ValueType = DataType.Enum,
                Required = objInfo.DosageUnit.Required
            };

            // There are thirteen entries, keyed by the same integer the model stores; for example
            // a stored (int)DosageUnit.Iu looks up DosageUnitPropertyDisplay_Iu. A stored integer
            // with no key here has no display text in this map. The collection initializer calls
            // Dictionary.Add, so two entries with the same key would throw ArgumentException when
            // the property is built. A new DosageUnit member needs an entry here before it can be
            // picked or shown.
            Enums = new System.Collections.Generic.Dictionary<int, string>
            {
                { (int)DosageUnit.GkgLiveWeight, MasterDataPropertyStrings.DosageUnitPropertyDisplay_GkgLiveWeight },
                { (int)DosageUnit.MgkgLiveWeight, MasterDataPropertyStrings.DosageUnitPropertyDisplay_MgkgLiveWeight },
                { (int)DosageUnit.MlkgLiveWeight, MasterDataPropertyStrings.DosageUnitPropertyDisplay_MlkgLiveWeight },
                { (int)DosageUnit.MlAnimal, MasterDataPropertyStrings.DosageUnitPropertyDisplay_MlAnimal },
                { (int)DosageUnit.LitterAnimal, MasterDataPropertyStrings.DosageUnitPropertyDisplay_LitterAnimal },
                { (int)DosageUnit.MgAnimal, MasterDataPropertyStrings.DosageUnitPropertyDisplay_MgAnimal },
                { (int)DosageUnit.GramAnimal, MasterDataPropertyStrings.DosageUnitPropertyDisplay_GramAnimal },
                { (int)DosageUnit.KgAnimal, MasterDataPropertyStrings.DosageUnitPropertyDisplay_KgAnimal },
                { (int)DosageUnit.MgkgFeed, MasterDataPropertyStrings.DosageUnitPropertyDisplay_MgkgFeed },
                { (int)DosageUnit.GkgFeed, MasterDataPropertyStrings.DosageUnitPropertyDisplay_GkgFeed },
                { (int)DosageUnit.MllWater, MasterDataPropertyStrings.DosageUnitPropertyDisplay_MllWater },
                { (int)DosageUnit.GlWater, MasterDataPropertyStrings.DosageUnitPropertyDisplay_GlWater },
                { (int)DosageUnit.Iu, MasterDataPropertyStrings.DosageUnitPropertyDisplay_Iu }
            };
        }
    }
}
