/*
 * Version 1 note metadata for ducks, adding nothing, so every property comes unchanged from the
 * duck note type.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V1.Note
{
    public class DuckNoteObjectInfoV1 : DuckNoteObjectInfo
    {
        #region Properties

        public DuckNoteObjectInfoV1() : base()
        {
        }

        #endregion // Properties
    }
}
