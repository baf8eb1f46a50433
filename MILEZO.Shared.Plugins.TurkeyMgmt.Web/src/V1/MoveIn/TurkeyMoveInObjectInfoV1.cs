/*
 * V1 move-in metadata that adds a non-virtual BreedId built with true, matching the V1 request
 * field.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.MoveIn
{
    public class TurkeyMoveInObjectInfoV1 : TurkeyMoveInObjectInfo
    {
        public ObjectPropMetadata BreedId
        {
            get
            {
                return new ObjectPropMetadata(true);
            }
        }

    }
}
