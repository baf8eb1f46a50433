/*
 * Maps a vaccination's dosage unit, stored on the object as a nullable int, to an enum property
 * over DosageUnit. The constructor fixes the metadata, and only the required flag depends on the
 * settings passed in. It also builds a lookup that pairs each of the thirteen listed units'
 * numeric value with its localized label.
 */
using System;
using System.Collections.Generic;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations.Properties
{
    public static class DosageUnitProperty
    {
        public static readonly string METADATA_ID = "dosageunit";
    }

    public class DosageUnitProperty<TObj> : BaseTypeEnumObjProperty<TObj, DosageUnit>
        where TObj : class, IVaccination
    {
        /// <summary>
        /// The enum travels as its int value, so Obj.DosageUnit holds values such as
        /// (int)DosageUnit.Iu; null passes through unchanged.
        /// </summary>
        protected override int? InternalValue
        {
            get { return Obj.DosageUnit; }
            set { Obj.DosageUnit = value; }
        }

        public DosageUnitProperty(ObjectPropMetadata propMeta)
        {
            Metadata = new ObjMetadata
            {
                Id = DosageUnitProperty.METADATA_ID,
                Name = DosageUnitProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.VaccinationPropertyName_DosageUnit,
                ValueType = DataType.Enum,
                Required = propMeta.Required
            };

            // The collection initializer calls Add for each pair, so if two listed DosageUnit
            // members ever shared one numeric value, the constructor would throw
            // ArgumentException. Keys are cast ints, matching the int? form of InternalValue. A
            // unit not listed here has no label in this map.
            Enums = new Dictionary<int, string>
            {
                { (int)DosageUnit.GkgLiveWeight, ProductionsPropertyStrings.DosageUnitPropertyDisplay_GkgLiveWeight },
                { (int)DosageUnit.MgkgLiveWeight, ProductionsPropertyStrings.DosageUnitPropertyDisplay_MgkgLiveWeight },
                { (int)DosageUnit.MlkgLiveWeight, ProductionsPropertyStrings.DosageUnitPropertyDisplay_MlkgLiveWeight },
                { (int)DosageUnit.MlAnimal, ProductionsPropertyStrings.DosageUnitPropertyDisplay_MlAnimal },
                { (int)DosageUnit.LitterAnimal, ProductionsPropertyStrings.DosageUnitPropertyDisplay_LitterAnimal },
                { (int)DosageUnit.MgAnimal, ProductionsPropertyStrings.DosageUnitPropertyDisplay_MgAnimal },
                { (int)DosageUnit.GramAnimal, ProductionsPropertyStrings.DosageUnitPropertyDisplay_GramAnimal },
                { (int)DosageUnit.KgAnimal, ProductionsPropertyStrings.DosageUnitPropertyDisplay_KgAnimal },
                { (int)DosageUnit.MgkgFeed, ProductionsPropertyStrings.DosageUnitPropertyDisplay_MgkgFeed },
                { (int)DosageUnit.GkgFeed, ProductionsPropertyStrings.DosageUnitPropertyDisplay_GkgFeed },
                { (int)DosageUnit.MllWater, ProductionsPropertyStrings.DosageUnitPropertyDisplay_MllWater },
                { (int)DosageUnit.GlWater, ProductionsPropertyStrings.DosageUnitPropertyDisplay_GlWater },
                { (int)DosageUnit.Iu, ProductionsPropertyStrings.DosageUnitPropertyDisplay_Iu }
            };
        }
    }
}
