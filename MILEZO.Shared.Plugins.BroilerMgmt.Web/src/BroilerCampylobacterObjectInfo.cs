/*
 * Broiler-specific Campylobacter metadata, inheriting all of CampylobacterObjectInfo unchanged.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Production.Campylobacter;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web
{
    public class BroilerCampylobacterObjectInfo : CampylobacterObjectInfo
    {
    }
}
