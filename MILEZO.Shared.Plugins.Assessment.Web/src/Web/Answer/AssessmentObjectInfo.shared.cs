/*
 * Supplies assessment field metadata that versioned subclasses inherit or override; each property
 * read returns a new instance. Name is limited to 50, Comment to 200, and SampleCount is bounded 1
 * to 999999.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Assessment.Web.Answer
{
    public class AssessmentObjectInfo
    {
        public virtual ObjectPropMetadata LocationId => new ObjectPropMetadata(true);
        public virtual ObjectPropMetadata QuestionGroupId => new ObjectPropMetadata(true);
        public virtual StringPropMetadata Name => new StringPropMetadata(true, 50);
        public virtual TickPropMetadata HatchTick => new TickPropMetadata(true);
        /// <summary>
        /// The lower bound of 1 excludes a zero count, which is the divisor in
        /// LayerCommercialGrader's percentage.
        /// </summary>
        public virtual NumericPropMetadata SampleCount => new NumericPropMetadata(true, 1, 999999);
        public virtual ObjectPropMetadata Gender => new ObjectPropMetadata(true);
        public virtual TickPropMetadata ActivityTick => new TickPropMetadata(true);
        public virtual StringPropMetadata Comment => new StringPropMetadata(false, 200);
    }
}
