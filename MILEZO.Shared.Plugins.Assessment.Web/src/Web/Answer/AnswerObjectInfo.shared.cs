/*
 * Supplies answer field metadata: the three ids and SelectionValue (0 to 99) flagged true, Notes
 * flagged false with length 200.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Assessment.Web.Answer
{
    public class AnswerObjectInfo
    {
        public virtual ObjectPropMetadata AssessmentId => new ObjectPropMetadata(true);
        public virtual ObjectPropMetadata AnswerGroupId => new ObjectPropMetadata(true);
        public virtual ObjectPropMetadata QuestionId => new ObjectPropMetadata(true);
        /// <summary>
        /// The range 0 to 99 admits selection values that LayerCommercialGrader leaves Undefined,
        /// since it branches only on 0, 1 and 2.
        /// </summary>
        public virtual NumericPropMetadata SelectionValue => new NumericPropMetadata(true, 0, 99);
        public virtual StringPropMetadata Notes => new StringPropMetadata(false, 200);
    }
}
