/*
 * Duck subclass of the shared note metadata, inheriting every property unchanged from the base
 * type.
 */
using MILEZO.Shared.Production.Note;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web
{
    public class DuckNoteObjectInfo : NoteObjectInfo
    {
        public DuckNoteObjectInfo() : base()
        {
        }
    }
}
