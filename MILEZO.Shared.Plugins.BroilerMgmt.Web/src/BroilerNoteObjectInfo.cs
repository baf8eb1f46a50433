/*
 * Broiler-specific note metadata, inheriting all of NoteObjectInfo unchanged.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Production.Note;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web
{
    public class BroilerNoteObjectInfo : NoteObjectInfo
    {
    }
}
