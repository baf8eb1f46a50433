/*
 * Exposes an assessment's Option as a required enum property with two beak-type choices, intact
 * and trimmed.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Assessments.Properties
{
    public class OptionProperty : BaseTypeEnumObjProperty<Assessment, AssessmentOption>
    {
        public static readonly string METADATA_ID = "assessmentoption";

        protected override int? InternalValue
        {
            get { return Obj.Option; }
            set { Obj.Option = value; }
        }

        public OptionProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.OptionPropertyName_BeakType,
                Required = true,
                ValueType = DataType.Enum,
            };

            // Only these two AssessmentOption values are offered. Each key is the enum value cast
            // to int, which is the form InternalValue stores in Obj.Option.
            Enums = new Dictionary<int, string>
            {
                { (int)AssessmentOption.BeakType_Intact, PropertyStrings.OptionPropertyName_BeakType_Intact },
                { (int)AssessmentOption.BeakType_Trimmed, PropertyStrings.OptionPropertyName_BeakType_Trimmed },
            };
        }
    }
}
