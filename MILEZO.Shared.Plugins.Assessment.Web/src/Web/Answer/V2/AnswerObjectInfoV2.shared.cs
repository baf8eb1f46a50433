/*
 * Version 2 reuses the base answer metadata without overriding anything.
 */
namespace MILEZO.Shared.Plugins.Assessment.Web.Answer.V2
{
    public class AnswerObjectInfoV2 : AnswerObjectInfo { }
}
