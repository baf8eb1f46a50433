/*
 * Turkey vaccination metadata, inherited unchanged from VaccinationObjectInfo.
 */
using MILEZO.Shared.Production.Vaccination;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web
{
    public class TurkeyVaccinationObjectInfo : VaccinationObjectInfo
    {
    }
}
