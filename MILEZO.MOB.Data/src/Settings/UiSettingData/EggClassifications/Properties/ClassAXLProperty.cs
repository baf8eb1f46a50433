/*
 * Exposes the ClassA_XL flag of an EggClassificationSettingData as an editable boolean property in
 * the class A category, labelled with the XL egg-count name.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.MOB.Data.Settings.UiSettingData.EggClassifications.Properties
{
	public class ClassAXLProperty: BaseTypeBooleanObjProperty<EggClassificationSettingData>
    {
        /// <summary>
        /// Id from EggClassificationMetadataId, used as both the metadata Id and Name.
        /// </summary>
        public static readonly string METADATA_ID = EggClassificationMetadataId.ClassA_XL_METADATA_ID;

        private string[] mBoolDisplay;
        public override string[] BoolDisplay { get { return mBoolDisplay; } }

        /// <summary>
        /// Reads and writes straight through to Obj.ClassA_XL, so a null flag stays null here.
        /// </summary>
        protected override bool? InternalValue
        {
            get
            {
                return Obj.ClassA_XL;
            }
            set
            {
                Obj.ClassA_XL = value;
            }
        }

        public ClassAXLProperty()
        {
            Metadata = new ObjMetadata()
            {
                Category = "classa",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.EggCountPropertyName_ClassA,
                DisplayName = ProductionsPropertyStrings.EggCountPropertyName_XL,
                ValueType = DataType.Boolean
            };
            // The No label sits at index 0 and Yes at index 1.
            mBoolDisplay = new string[] {
                DataStrings.BooleanPropertyValue_No,
                DataStrings.BooleanPropertyValue_Yes };
        }
    }
}
