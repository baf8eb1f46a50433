/*
 * Version 1 move-in metadata, adding a BreedId entry built with true on each read.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.MoveIn
{
    public class BroilerMoveInObjectInfoV1 : BroilerMoveInObjectInfo
    {
        public ObjectPropMetadata BreedId => new ObjectPropMetadata(true);
    }
}
