/*
 * Contract for a helper tied to one production type. It reacts to a clicked log entry, given a
 * context, a resource id and an object id.
 */
using Android.Content;
using MILEZO.MOB.Core.Extensions;
using MILEZO.MOB.Data.Ezz;
using MILEZO.MOB.Data.Workable;
using MILEZO.MOB.Plugins.Productions.UI.Overview;
using MILEZO.MOB.UI.Helpers;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Productions.UI.Logs
{
    public interface IProductionsLogUIHelper
    {
        ProductionType ProductionType { get; }
        void HandleItemClicked(Context context, string resourceId, string objectId);
    }
}
