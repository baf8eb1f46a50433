/*
 * Defines a display-only header row in the "classb" category that is bound to no data. Its value
 * always reads as null, and any write is discarded.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using System;

namespace MILEZO.MOB.Data.Settings.UiSettingData.EggClassifications.Properties
{
    public class DirtEggHeaderProperty : BaseTypeStringObjProperty<EggClassificationSettingData>
    {
        public static readonly string METADATA_ID = "dirteggheader";

        /// <summary>
        /// No field of EggClassificationSettingData is touched, so showing or editing this row
        /// leaves the settings object unchanged.
        /// </summary>
        protected override string InternalValue
        {
            get { return null; }
            set { }
        }

        public DirtEggHeaderProperty()
        {
            // ValueType is Custom rather than Boolean, and METADATA_ID is a literal instead of a
            // constant from EggClassificationMetadataId.
            Metadata = new ObjMetadata
            {
                Category = "classb",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.EggCountPropertyName_ClassB,
                DisplayName = ProductionsPropertyStrings.EggCountPropertyName_DirtEggs,
                ValueType = DataType.Custom
            };
        }
    }
}
