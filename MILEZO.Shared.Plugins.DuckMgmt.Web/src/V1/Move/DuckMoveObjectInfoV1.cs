/*
 * Version 1 move metadata for ducks, with no additions, so all properties come from the duck move
 * type.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V1.Move
{
    public class DuckMoveObjectInfoV1 : DuckMoveObjectInfo
    {
        #region Properties

        public DuckMoveObjectInfoV1() : base()
        {
        }

        #endregion // Properties
    }
}
