/*
 * Version 1 note metadata, adding nothing to BroilerNoteObjectInfo.
 */
namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Note
{
    public class BroilerNoteObjectInfoV1 : BroilerNoteObjectInfo
    {
    }
}
