/*
 * Broiler-specific vaccination metadata, inheriting all of VaccinationObjectInfo unchanged.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Production.Vaccination;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web
{
    public class BroilerVaccinationObjectInfo : VaccinationObjectInfo
    {
    }
}
