/*
 * Broiler-specific feed consumption metadata; the versioned subclasses override it per version.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Production.FeedConsumption;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web
{
    public class BroilerFeedConsumptionObjectInfo : FeedConsumptionObjectInfo
    {
    }
}
