/*
 * Supplies answer group field metadata: AssessmentId flagged true, AnimalWeight flagged false and
 * bounded 0 to 99999999.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Assessment.Web.Answer
{
    public class AnswerGroupObjectInfo
    {
        /// <summary>
        /// Each read builds a new metadata instance; the properties are virtual so versioned
        /// subclasses can override them.
        /// </summary>
        public virtual ObjectPropMetadata AssessmentId => new ObjectPropMetadata(true);
        public virtual NumericPropMetadata AnimalWeight => new NumericPropMetadata(false, 0, 99999999);
    }
}
