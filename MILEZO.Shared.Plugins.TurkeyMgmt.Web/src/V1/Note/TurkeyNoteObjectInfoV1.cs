/*
 * V1 note metadata, identical to TurkeyNoteObjectInfo.
 */
namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.Note
{
    public class TurkeyNoteObjectInfoV1 : TurkeyNoteObjectInfo
    {
    }
}
