/*
 * Defines a label-only header row in the "classb" category. Its value is always null, and
 * assigning it has no effect on any settings object.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using System;

namespace MILEZO.MOB.Data.Settings.UiSettingData.EggClassifications.Properties
{
    public class EggShapeHeaderProperty : BaseTypeStringObjProperty<EggClassificationSettingData>
    {
        public static readonly string METADATA_ID = "eggshapeheader";

        /// <summary>
        /// The getter ignores Obj and returns null, and the setter does nothing, so no data flows
        /// through this property.
        /// </summary>
        protected override string InternalValue
        {
            get { return null; }
            set { }
        }

        public EggShapeHeaderProperty()
        {
            // Uses DataType.Custom and a literal METADATA_ID, unlike the flag properties that take
            // theirs from EggClassificationMetadataId.
            Metadata = new ObjMetadata
            {
                Category = "classb",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.EggCountPropertyName_ClassB,
                DisplayName = ProductionsPropertyStrings.EggCountPropertyName_EggsShape,
                ValueType = DataType.Custom
            };
        }
    }
}
