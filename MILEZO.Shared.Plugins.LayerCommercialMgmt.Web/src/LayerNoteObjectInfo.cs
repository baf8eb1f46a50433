/*
 * Layer note metadata that takes every rule from the shared NoteObjectInfo unchanged.
 */
using MILEZO.Shared.Production.Note;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web
{
    public class LayerNoteObjectInfo : NoteObjectInfo
    {
    }
}
