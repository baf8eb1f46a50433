/*
 * Version 2 move-in metadata for ducks with no additions, so, unlike V1, it declares no BreedId.
 */
namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V2.MoveIn
{
    public class DuckMoveInObjectInfoV2 : DuckMoveInObjectInfo
    {
        #region Properties

        public DuckMoveInObjectInfoV2() : base()
        {
        }

        #endregion // Properties
    }
}
