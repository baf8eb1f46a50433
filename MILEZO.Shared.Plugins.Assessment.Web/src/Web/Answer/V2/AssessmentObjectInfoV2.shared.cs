/*
 * Adds AnimalAge bounded 1 to 999 and flagged false, and overrides HatchTick with the flag false.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Assessment.Web.Answer.V2
{
    public class AssessmentObjectInfoV2 : AssessmentObjectInfo
    { 
        /// <summary>
        /// Not virtual, unlike the inherited members, so a further subclass would hide rather than
        /// override it.
        /// </summary>
        public NumericPropMetadata AnimalAge => new NumericPropMetadata(false, 1, 999);
        public override TickPropMetadata HatchTick => new TickPropMetadata(false);
    }
}
