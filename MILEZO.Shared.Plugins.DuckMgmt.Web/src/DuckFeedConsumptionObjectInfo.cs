/*
 * Duck subclass of the shared feed-consumption metadata with no changes of its own; the V1 and V2
 * feed-consumption types derive from it to change single properties.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Production.FeedConsumption;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web
{
    public class DuckFeedConsumptionObjectInfo : FeedConsumptionObjectInfo
    {
        #region Properties

        public DuckFeedConsumptionObjectInfo() : base()
        {
        }

        #endregion // Properties
    }
}
