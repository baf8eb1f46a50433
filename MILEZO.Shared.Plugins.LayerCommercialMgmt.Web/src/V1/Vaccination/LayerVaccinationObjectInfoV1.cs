/*
 * V1 vaccination metadata, the same as LayerVaccinationObjectInfo because it overrides nothing.
 */
namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.Vaccination
{
    public class LayerVaccinationObjectInfoV1 : LayerVaccinationObjectInfo
    {
    }
}
