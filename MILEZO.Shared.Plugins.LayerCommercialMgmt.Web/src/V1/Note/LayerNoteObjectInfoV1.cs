/*
 * V1 note metadata, the same as LayerNoteObjectInfo because it overrides nothing.
 */
namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.Note
{
    public class LayerNoteObjectInfoV1 : LayerNoteObjectInfo
    {
    }
}
