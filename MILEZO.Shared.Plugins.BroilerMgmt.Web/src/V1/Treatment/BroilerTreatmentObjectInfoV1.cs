/*
 * Version 1 treatment metadata, adding nothing to BroilerTreatmentObjectInfo.
 */
namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Treatment
{
    public class BroilerTreatmentObjectInfoV1 : BroilerTreatmentObjectInfo
    {
    }
}
