/*
 * Duck subclass of the shared vaccination metadata, inheriting every property unchanged from the
 * base type.
 */
using MILEZO.Shared.Production.Vaccination;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web
{
    public class DuckVaccinationObjectInfo : VaccinationObjectInfo
    {
        public DuckVaccinationObjectInfo() : base()
        {
        }
    }
}
