/*
 * Version 1 reuses the base answer group metadata without overriding anything.
 */
namespace MILEZO.Shared.Plugins.Assessment.Web.Answer.V1
{
    public class AnswerGroupObjectInfoV1 : AnswerGroupObjectInfo { }
}
