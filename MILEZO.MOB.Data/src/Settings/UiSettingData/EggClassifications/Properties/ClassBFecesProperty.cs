/*
 * Exposes the ClassB_Feces flag of an EggClassificationSettingData as an editable boolean property
 * in the class B category, labelled with the Feces egg-count name.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.MOB.Data.Settings.UiSettingData.EggClassifications.Properties
{
	public  class ClassBFecesProperty: BaseTypeBooleanObjProperty<EggClassificationSettingData>
    {
        /// <summary>
        /// Id from EggClassificationMetadataId, used as both the metadata Id and Name.
        /// </summary>
        public static readonly string METADATA_ID = EggClassificationMetadataId.ClassB_Feces_METADATA_ID;

        private string[] mBoolDisplay;
        public override string[] BoolDisplay { get { return mBoolDisplay; } }

        /// <summary>
        /// Reads and writes straight through to Obj.ClassB_Feces, so a null flag stays null here.
        /// </summary>
        protected override bool? InternalValue
        {
            get
            {
                return Obj.ClassB_Feces;
            }
            set
            {
                Obj.ClassB_Feces = value;
            }
        }

        public ClassBFecesProperty()
        {
            Metadata = new ObjMetadata()
            {
                Category = "classb",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.EggCountPropertyName_ClassB,
                DisplayName = ProductionsPropertyStrings.EggCountPropertyName_Feces,
                ValueType = DataType.Boolean
            };
            // The No label sits at index 0 and Yes at index 1.
            mBoolDisplay = new string[] {
                DataStrings.BooleanPropertyValue_No,
                DataStrings.BooleanPropertyValue_Yes };
        }
    }
}
