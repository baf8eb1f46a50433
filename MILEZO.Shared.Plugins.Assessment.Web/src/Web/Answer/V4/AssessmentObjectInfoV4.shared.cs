/*
 * Version 4 uses the base assessment metadata, including HatchTick flagged true.
 */
namespace MILEZO.Shared.Plugins.Assessment.Web.Answer.V4
{
    public class AssessmentObjectInfoV4 : AssessmentObjectInfo { }
}
