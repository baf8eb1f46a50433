/*
 * Binds the ClassB_System flag of an EggClassificationSettingData to a boolean editor property in
 * the "classb" category, editing the settings object in place.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using System;

namespace MILEZO.MOB.Data.Settings.UiSettingData.EggClassifications.Properties
{
    public class ClassBSystemProperty : BaseTypeBooleanObjProperty<EggClassificationSettingData>
    {
        public static readonly string METADATA_ID = EggClassificationMetadataId.ClassB_System_METADATA_ID;

        private string[] mBoolDisplay;
        public override string[] BoolDisplay { get { return mBoolDisplay; } }

        /// <summary>
        /// Passes reads and writes straight to Obj.ClassB_System. A null value comes through
        /// unchanged, since no default is applied here.
        /// </summary>
        protected override Boolean? InternalValue
        {
            get { return Obj.ClassB_System; }
            set { Obj.ClassB_System = value; }
        }

        public ClassBSystemProperty()
        {
            Metadata = new ObjMetadata
            {
                Category = "classb",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.EggCountPropertyName_ClassB,
                DisplayName = ProductionsPropertyStrings.EggCountPropertyName_System,
                ValueType = DataType.Boolean
            };

            // Labels in the order No, Yes, created when the property is constructed.
            mBoolDisplay = new String[]{
                DataStrings.BooleanPropertyValue_No,
                DataStrings.BooleanPropertyValue_Yes
            };
        }
    }
}
