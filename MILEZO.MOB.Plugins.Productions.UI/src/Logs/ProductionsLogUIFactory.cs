/*
 * Picks the log UI helper for a production type and caches it in one static field shared by all
 * callers. The cached helper is kept while callers ask for the same production type and replaced
 * when a different type is requested. For example, asking for Turkey twice returns one instance,
 * and then asking for Ducks creates a DuckBroiler helper. The fragment uses the helper to open the
 * item behind a clicked log row.
 */
using Android.Content;
using MILEZO.MOB.Plugins.Productions.Core.Logs;
using MILEZO.MOB.Plugins.Productions.UI.Activities;
using MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Campylobacters.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.GritFeedings.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.HousesEmpty.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.LitterQualities.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Moves.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.SplitGenders.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Edit;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Productions.UI.Logs
{
    public interface IProductionsLogUIHelper
    {
        /// <summary>
        /// The factory reads this to decide whether the cached helper fits the requested type.
        /// </summary>
        ProductionType ProductionType { get; }
        void HandleItemClicked(Context context, string resourceId, string objectId);
    }

    public class ProductionsLogUIFactory
    {
        /// <summary>
        /// Static, so one cached helper is shared across all fragments and calls.
        /// </summary>
        private static IProductionsLogUIHelper mUiHelper;

        public static IProductionsLogUIHelper Get(ProductionType productionType)
        {
            if (mUiHelper == null || mUiHelper.ProductionType != productionType)
            {
                switch (productionType)
                {
                    case ProductionType.ChickenBroiler:
                        mUiHelper = new ChickenBroiler.ChickenBroilerLogUIHelper();
                        break;
                    case ProductionType.Turkey:
                        mUiHelper = new TurkeyBroiler.TurkeyBroilerLogUIHelper();
                        break;
                    case ProductionType.Ducks:
                        mUiHelper = new DuckBroiler.DuckBroilerLogUIHelper();
                        break;
                    case ProductionType.LayerCommercial:
                        mUiHelper = new LayerCommercial.LayerCommercialLogUIHelper();
                        break;
                }
            }

            return mUiHelper;
        }
    }
}
