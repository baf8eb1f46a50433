/*
 * Turkey feed consumption metadata that inherits everything from FeedConsumptionObjectInfo.
 */
using MILEZO.Shared.Production.FeedConsumption;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web
{
    public class TurkeyFeedConsumptionObjectInfo : FeedConsumptionObjectInfo
    {
    }
}
