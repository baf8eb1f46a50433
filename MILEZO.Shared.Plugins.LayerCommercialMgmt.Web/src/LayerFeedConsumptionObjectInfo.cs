using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Production.FeedConsumption;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web
{
    /// <summary>
    /// Layer feed use inherits the shared feed rules, the silo optional as there.
    /// </summary>
    public class LayerFeedConsumptionObjectInfo : FeedConsumptionObjectInfo
    {
        /// <summary>
        /// Silo is optional for layers, so feed can be logged without naming one.
        /// </summary>
        public override ObjectPropMetadata SiloId => new ObjectPropMetadata(false);
    }
}
