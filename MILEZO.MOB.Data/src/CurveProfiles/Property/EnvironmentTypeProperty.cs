/*
 * Exposes a curve profile's EnvironmentType, stored as a nullable int, as an enum property whose
 * required flag comes from CurveProfileObjectInfo. The Enums map pairs each offered
 * EnvironmentType value with its display string.
 */
using System;
using System.Collections.Generic;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.MasterData.CurveProfile;

namespace MILEZO.MOB.Data.CurveProfiles.Property
{
    public class EnvironmentTypeProperty : BaseTypeEnumObjProperty<CurveProfile, EnvironmentType>
    {
        public static readonly string METADATA_ID = "environmenttype";

        protected override int? InternalValue
        {
            get => Obj.EnvironmentType;
            set => Obj.EnvironmentType = value;
        }

        public EnvironmentTypeProperty()
        {
            var info = new CurveProfileObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.CurveProfilePropertyName_EnvironmentType,
                ValueType = DataType.Enum,
                Required = info.EnvironmentType.Required,
            };
            // Only Undefined, Caged and NonCaged are offered; a stored int outside these keys has
            // no display text in this map.
            Enums = new Dictionary<int, String>
            {
                {(int) EnvironmentType.Undefined, PropertyStrings.EnvironmentTypePropertyDisplay_Undefined},
                {(int) EnvironmentType.Caged, PropertyStrings.EnvironmentTypePropertyDisplay_Caged},
                {(int) EnvironmentType.NonCaged, PropertyStrings.EnvironmentTypePropertyDisplay_NonCaged},
            };
        }
    }
}
