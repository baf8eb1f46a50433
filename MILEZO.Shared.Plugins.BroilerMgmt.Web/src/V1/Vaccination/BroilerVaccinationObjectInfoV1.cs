/*
 * Version 1 vaccination metadata, adding nothing to BroilerVaccinationObjectInfo.
 */
namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Vaccination
{
    public class BroilerVaccinationObjectInfoV1 : BroilerVaccinationObjectInfo
    {
    }
}
