/*
 * V1 feed metadata, the same as LayerFeedConsumptionObjectInfo because it overrides nothing.
 */
namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.FeedConsumption
{
    public class LayerFeedConsumptionObjectInfoV1 : LayerFeedConsumptionObjectInfo
    {
    }
}
