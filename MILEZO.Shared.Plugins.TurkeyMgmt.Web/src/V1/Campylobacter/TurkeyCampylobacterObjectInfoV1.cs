/*
 * Version 1 campylobacter metadata, identical to its base class because it overrides nothing.
 */
namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.Campylobacter
{
    public class TurkeyCampylobacterObjectInfoV1 : TurkeyCampylobacterObjectInfo
    {
    }
}
