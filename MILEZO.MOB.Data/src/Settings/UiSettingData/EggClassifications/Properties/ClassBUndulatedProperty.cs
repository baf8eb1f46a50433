/*
 * Binds the ClassB_Undulated flag of an EggClassificationSettingData to a boolean editor property
 * in the "classb" category. The settings object holds the only copy of the value.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using System;

namespace MILEZO.MOB.Data.Settings.UiSettingData.EggClassifications.Properties
{
    public class ClassBUndulatedProperty : BaseTypeBooleanObjProperty<EggClassificationSettingData>
    {
        public static readonly string METADATA_ID = EggClassificationMetadataId.ClassB_Undulated_METADATA_ID;

        private string[] mBoolDisplay;
        public override string[] BoolDisplay { get { return mBoolDisplay; } }

        /// <summary>
        /// Direct access to Obj.ClassB_Undulated. Whatever the editor writes, including null, is
        /// stored as is.
        /// </summary>
        protected override Boolean? InternalValue
        {
            get { return Obj.ClassB_Undulated; }
            set { Obj.ClassB_Undulated = value; }
        }

        public ClassBUndulatedProperty()
        {
            Metadata = new ObjMetadata
            {
                Category = "classb",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.EggCountPropertyName_ClassB,
                DisplayName = ProductionsPropertyStrings.EggCountPropertyName_Undulated,
                ValueType = DataType.Boolean
            };

            // Two labels, No then Yes, set once per instance and never replaced.
            mBoolDisplay = new String[]{
                DataStrings.BooleanPropertyValue_No,
                DataStrings.BooleanPropertyValue_Yes
            };
        }
    }
}
