/*
 * Version 1 Campylobacter metadata, adding nothing to BroilerCampylobacterObjectInfo.
 */
namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Campylobacter
{
    public class BroilerCampylobacterObjectInfoV1 : BroilerCampylobacterObjectInfo
    {
    }
}
