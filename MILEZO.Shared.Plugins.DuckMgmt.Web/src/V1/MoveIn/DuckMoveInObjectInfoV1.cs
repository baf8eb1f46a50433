/*
 * Version 1 move-in metadata for ducks that adds a breed relationship declared mandatory, paired
 * with the nullable BreedId on the V1 request interface.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V1.MoveIn
{
    public class DuckMoveInObjectInfoV1 : DuckMoveInObjectInfo
    {
        #region Properties

        public ObjectPropMetadata BreedId => new ObjectPropMetadata(mandatory: true);

        public DuckMoveInObjectInfoV1() : base()
        {
        }

        #endregion // Properties
    }
}
