/*
 * Turkey treatment metadata, inherited unchanged from TreatmentObjectInfo.
 */
using MILEZO.Shared.Production.Treatment;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web
{
    public class TurkeyTreatmentObjectInfo : TreatmentObjectInfo
    {
    }
}
