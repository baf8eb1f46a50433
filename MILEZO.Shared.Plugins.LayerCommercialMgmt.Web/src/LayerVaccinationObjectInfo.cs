/*
 * Layer vaccination metadata that takes every rule from the shared VaccinationObjectInfo
 * unchanged.
 */
using MILEZO.Shared.Production.Vaccination;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web
{
    public class LayerVaccinationObjectInfo : VaccinationObjectInfo
    {
    }
}
