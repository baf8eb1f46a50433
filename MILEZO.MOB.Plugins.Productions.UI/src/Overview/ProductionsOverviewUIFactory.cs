/*
 * Hands out the overview UI helper for a production type and keeps the most recently created one
 * in a static field. Get reuses that helper when its type matches the request. Otherwise it
 * creates a new helper for ChickenBroiler, Turkey, Ducks or LayerCommercial. Because only one
 * helper is cached, alternating between two types creates a new helper on every switch.
 */
using MILEZO.MOB.Plugins.Productions.UI.Overview.ChickenBroiler;
using MILEZO.MOB.Plugins.Productions.UI.Overview.DuckBroiler;
using MILEZO.MOB.Plugins.Productions.UI.Overview.LayerCommercial;
using MILEZO.MOB.Plugins.Productions.UI.Overview.TurkeyBroiler;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Productions.UI.Overview
{
    static public class ProductionsOverviewUIFactory
    {
        /// <summary>
        /// Shared by all callers in the process. This is the single cached helper, replaced
        /// whenever a different supported type is requested.
        /// </summary>
        static private IProductionsOverviewUIHelper mUiHelper;

        static public IProductionsOverviewUIHelper Get(ProductionType productionType)
        {
            // The cached helper is reused only when its ProductionType equals the requested type.
            if (mUiHelper == null || mUiHelper.ProductionType != productionType)
            {
                switch (productionType)
                {
                    case ProductionType.ChickenBroiler:
                        mUiHelper = new ChickenBroilerOverviewUIHelper();
                        break;
                    case ProductionType.Turkey:
                        mUiHelper = new TurkeyBroilerOverviewUIHelper();
                        break;
                    case ProductionType.Ducks:
                        mUiHelper = new DuckBroilerOverviewUIHelper();
                        break;
                    case ProductionType.LayerCommercial:
                        mUiHelper = new LayerCommercialOverviewUIHelper();
                        break;
                }
            }
            return mUiHelper;
        }
    }
}
