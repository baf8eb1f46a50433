/*
 * Exposes a curve profile's BreedName as a string property for the generic property framework.
 * Reads and writes go straight to Obj.BreedName; the required flag and maximum length come from
 * CurveProfileObjectInfo, with a minimum length of 0.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.MasterData.CurveProfile;

namespace MILEZO.MOB.Data.CurveProfiles.Property
{
    public class BreedNameProperty : BaseTypeStringObjProperty<CurveProfile>
    {
        public static readonly string METADATA_ID = "Breedname";

        protected override string InternalValue
        {
            get => Obj.BreedName;
            set => Obj.BreedName = value;
        }

        public BreedNameProperty()
        {
            var info = new CurveProfileObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.CurveProfilePropertyName_BreedName,
                ValueType = DataType.String,
                Required = info.BreedName.Required,
            };
            Min = 0;
            Max = info.BreedName.MaxLength;
        }
    }
}
