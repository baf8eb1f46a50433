/*
 * Exposes a fill level's SourceType as a hidden enum property stored as a nullable int. Its
 * required flag is read from the V2 object info.
 */
using System;
using System.Collections.Generic;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Silo.V2;

namespace MILEZO.MOB.Data.Silos.Activities.FillLevels.Property
{
    public class SourceTypeProperty : BaseTypeEnumObjProperty<SiloFillLevel, SourceType>
    {
        protected override int? InternalValue
        {
            get { return Obj.SourceType; }
            set { Obj.SourceType = value; }
        }

        /// <summary>
        /// Unlike the other fill-level keys, this one starts with a capital letter.
        /// </summary>
        public static readonly string METADATA_ID = "SourceType";

        public SourceTypeProperty()
        {
            var objInfo = new SiloFillLevelObjectInfoV2();

            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.SourceTypePropertyName_SourceType,
                Required = objInfo.SourceType.Required,
                ValueType = DataType.Enum,
                Visible = false,
            };

            // Only BigFarmNet and FarmBookPro get labels here, keyed by their int values. Their
            // texts come from the productions string resources, while the display name comes from
            // the silo ones.
            Enums = new Dictionary<int, string>()
            {
                {(int) SourceType.BigFarmNet, ProductionsPropertyStrings.SourceTypePropertyName_BigFarmNet},
                {(int) SourceType.FarmBookPro, ProductionsPropertyStrings.SourceTypePropertyName_FarmBookPro},
            };
        }
    }
}
