/*
 * V1 litter quality metadata, identical to TurkeyMaintainLitterQualityObjectInfo.
 */
namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.MaintainLitterQuality
{
    public class TurkeyMaintainLitterQualityObjectInfoV1 : TurkeyMaintainLitterQualityObjectInfo
    {
    }
}
