/*
 * V1 vaccination metadata, identical to TurkeyVaccinationObjectInfo.
 */
namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.Vaccination
{
    public class TurkeyVaccinationObjectInfoV1 : TurkeyVaccinationObjectInfo
    {
    }
}
