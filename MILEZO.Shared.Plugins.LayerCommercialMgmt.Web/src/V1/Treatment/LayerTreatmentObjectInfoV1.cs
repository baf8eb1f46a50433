/*
 * V1 treatment metadata, the same as LayerTreatmentObjectInfo because it overrides nothing.
 */
namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.Treatment
{
    public class LayerTreatmentObjectInfoV1 : LayerTreatmentObjectInfo
    {
    }
}
