/*
 * Version 2 feed-consumption metadata for ducks that only makes the silo optional; unlike V1 it
 * keeps the base rule for total consumption and adds no per-animal field.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V2.FeedConsumption
{
    public class DuckFeedConsumptionObjectInfoV2 : DuckFeedConsumptionObjectInfo
    {
        #region Properties

        public override ObjectPropMetadata SiloId => new ObjectPropMetadata(mandatory: false);

        public DuckFeedConsumptionObjectInfoV2() : base()
        {
        }

        #endregion // Properties
    }
}
