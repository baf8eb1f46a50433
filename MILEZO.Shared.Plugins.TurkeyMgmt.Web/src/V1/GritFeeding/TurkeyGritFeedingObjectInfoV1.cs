/*
 * V1 grit feeding metadata, identical to TurkeyGritFeedingObjectInfo.
 */
namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.GritFeeding
{
    public class TurkeyGritFeedingObjectInfoV1 : TurkeyGritFeedingObjectInfo
    {
    }
}
