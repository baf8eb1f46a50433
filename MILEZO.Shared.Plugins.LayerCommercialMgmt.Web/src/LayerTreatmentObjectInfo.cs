/*
 * Layer treatment metadata that takes every rule from the shared TreatmentObjectInfo unchanged.
 */
using MILEZO.Shared.Production.Treatment;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web
{
    public class LayerTreatmentObjectInfo : TreatmentObjectInfo
    {
    }
}
