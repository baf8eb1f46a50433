/*
 * Offers a treatment's dosage unit as an enum choice: the treatment stores the unit as a nullable
 * int, and the constructor maps each allowed DosageUnit value to a display string from the
 * resources.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Metadata;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Treatments.Properties
{
    public static class DosageUnitProperty
    {
        public static readonly string METADATA_ID = "dosageunit";
    }

    public class DosageUnitProperty<TObj> : BaseTypeEnumObjProperty<TObj, DosageUnit>
        where TObj : class, ITreatment
    {
        protected override int? InternalValue
        {
            // The stored int is the DosageUnit value itself, cast the same way as the Enums keys
            // below.
            get { return Obj.DosageUnit; }
            set { Obj.DosageUnit = value; }
        }

        public DosageUnitProperty(ObjectPropMetadata propMeta)
        {
            // Only the display name and required flag are set, and unlike the numeric properties
            // there is no Min or Max.
            Metadata = new ObjMetadata()
            {
                Id = DosageUnitProperty.METADATA_ID,
                Name = DosageUnitProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.TreatmentPropertyName_DosageUnit,
                ValueType = DataType.Enum,
                Required = propMeta.Required
            };

            // Thirteen units are offered: three live-weight units, five per-animal units, two feed
            // units, two water units and Iu. Each key is the enum value cast to int, the same form
            // InternalValue holds, so a DosageUnit member without an entry here has no display
            // string in Enums.
            Enums = new Dictionary<int, string>
            {
                { (int)Shared.Core.Enums.DosageUnit.GkgLiveWeight, ProductionsPropertyStrings.DosageUnitPropertyDisplay_GkgLiveWeight },
                { (int)Shared.Core.Enums.DosageUnit.MgkgLiveWeight, ProductionsPropertyStrings.DosageUnitPropertyDisplay_MgkgLiveWeight },
                { (int)Shared.Core.Enums.DosageUnit.MlkgLiveWeight, ProductionsPropertyStrings.DosageUnitPropertyDisplay_MlkgLiveWeight },
                { (int)Shared.Core.Enums.DosageUnit.MlAnimal, ProductionsPropertyStrings.DosageUnitPropertyDisplay_MlAnimal },
                { (int)Shared.Core.Enums.DosageUnit.LitterAnimal, ProductionsPropertyStrings.DosageUnitPropertyDisplay_LitterAnimal },
                { (int)Shared.Core.Enums.DosageUnit.MgAnimal, ProductionsPropertyStrings.DosageUnitPropertyDisplay_MgAnimal },
                { (int)Shared.Core.Enums.DosageUnit.GramAnimal, ProductionsPropertyStrings.DosageUnitPropertyDisplay_GramAnimal },
                { (int)Shared.Core.Enums.DosageUnit.KgAnimal, ProductionsPropertyStrings.DosageUnitPropertyDisplay_KgAnimal },
                { (int)Shared.Core.Enums.DosageUnit.MgkgFeed, ProductionsPropertyStrings.DosageUnitPropertyDisplay_MgkgFeed },
                { (int)Shared.Core.Enums.DosageUnit.GkgFeed, ProductionsPropertyStrings.DosageUnitPropertyDisplay_GkgFeed },
                { (int)Shared.Core.Enums.DosageUnit.MllWater, ProductionsPropertyStrings.DosageUnitPropertyDisplay_MllWater },
                { (int)Shared.Core.Enums.DosageUnit.GlWater, ProductionsPropertyStrings.DosageUnitPropertyDisplay_GlWater },
                { (int)Shared.Core.Enums.DosageUnit.Iu, ProductionsPropertyStrings.DosageUnitPropertyDisplay_Iu }
            };
        }
    }
}
