/*
 * Like version 2, but AnimalAge (1 to 999) is flagged true and HatchTick is overridden with the
 * flag false.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Assessment.Web.Answer.V3
{
    public class AssessmentObjectInfoV3 : AssessmentObjectInfo
    { 
        public NumericPropMetadata AnimalAge => new NumericPropMetadata(true, 1, 999);
        public override TickPropMetadata HatchTick => new TickPropMetadata(false);
    }
}
