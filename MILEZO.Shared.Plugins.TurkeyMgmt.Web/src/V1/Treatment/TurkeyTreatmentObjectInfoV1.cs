/*
 * V1 treatment metadata, identical to TurkeyTreatmentObjectInfo.
 */
namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.Treatment
{
    public class TurkeyTreatmentObjectInfoV1 : TurkeyTreatmentObjectInfo
    {
    }
}
