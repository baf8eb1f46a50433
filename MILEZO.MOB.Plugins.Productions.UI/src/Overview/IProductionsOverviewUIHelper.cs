/*
 * Contract for a helper tied to one production type. It handles a chosen menu entry for a
 * location.
 */
using Android.Content;
using MILEZO.MOB.UI;
using MILEZO.MOB.Core.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.MOB.Plugins.Productions.Core.Overview;

namespace MILEZO.MOB.Plugins.Productions.UI.Overview
{
    public interface IProductionsOverviewUIHelper
    {
        ProductionType ProductionType { get; }
        void HandleMenuClicked(Context context, ProductionMenuType type, string locationId);
    }
}
