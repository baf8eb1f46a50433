/*
 * Version 1 move-out metadata for ducks, adding nothing, so every property comes unchanged from
 * the duck move-out type.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V1.MoveOut
{
    public class DuckMoveOutObjectInfoV1 : DuckMoveOutObjectInfo
    {
        #region Properties

        public DuckMoveOutObjectInfoV1() : base()
        {
        }

        #endregion // Properties
    }
}
