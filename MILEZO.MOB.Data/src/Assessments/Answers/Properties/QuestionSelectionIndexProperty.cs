/*
 * Exposes an answer's QuestionSelectionIndex as a required numeric property bounded 1 to 10. It
 * converts between the base's decimal and the model's int.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Assessments.Answers.Properties
{
    public class QuestionSelectionIndexProperty : BaseTypeNumericObjProperty<AssessmentAnswer>
    {
        public static readonly string METADATA_ID = "questionselectionindex";

        protected override decimal? InternalValue
        {
            get { return Obj.QuestionSelectionIndex; }
            // Casting to int truncates toward zero, so 3.7 is stored as 3.
            set { Obj.QuestionSelectionIndex = (int)value.Value; }
        }

        public QuestionSelectionIndexProperty()
        {
            int minSelectValue = 1;
            int maxSelectValue = 10;

            // most answer points are 1 to 10
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                ValueType = DataType.NumericV2,
                DisplayName = PropertyStrings.AssessmentPropertyName_SelectedAnswerIndex,
                Required = true,
            };

            Min = minSelectValue;
            Max = maxSelectValue;
        }
    }
}
