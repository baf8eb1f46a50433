/*
 * Exposes the ClassA_S flag of an EggClassificationSettingData as an editable boolean property in
 * the class A category, labelled with the S egg-count name.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.MOB.Data.Settings.UiSettingData.EggClassifications.Properties
{
	public class ClassASProperty: BaseTypeBooleanObjProperty<EggClassificationSettingData>
    {
        /// <summary>
        /// Id from EggClassificationMetadataId, used as both the metadata Id and Name.
        /// </summary>
        public static readonly string METADATA_ID = EggClassificationMetadataId.ClassA_S_METADATA_ID;

        private string[] mBoolDisplay;
        public override string[] BoolDisplay { get { return mBoolDisplay; } }

        /// <summary>
        /// Reads and writes straight through to Obj.ClassA_S, so a null flag stays null here.
        /// </summary>
        protected override bool? InternalValue
        {
            get
            {
                return Obj.ClassA_S;
            }
            set
            {
                Obj.ClassA_S = value;
            }
        }

        public ClassASProperty()
        {
            Metadata = new ObjMetadata()
            {
                Category = "classa",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.EggCountPropertyName_ClassA,
                DisplayName = ProductionsPropertyStrings.EggCountPropertyName_S,
                ValueType = DataType.Boolean
            };
            // The No label sits at index 0 and Yes at index 1.
            mBoolDisplay = new string[] {
                DataStrings.BooleanPropertyValue_No,
                DataStrings.BooleanPropertyValue_Yes };
        }
    }
}
