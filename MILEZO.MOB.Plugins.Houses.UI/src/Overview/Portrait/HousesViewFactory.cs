/*
 * Maps a production type to its portrait houses view, creating a new instance on each call.
 */
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Houses.UI.Overview.Portrait
{
    public static class HousesViewFactory
    {
        public static IHousesView Get (ProductionType productionType)
        {
            // Types without a case return null, so callers must handle a null view.
            IHousesView view = null;

            switch (productionType)
            {
                case ProductionType.ChickenBroiler:
                    view = new ChickenBroiler.ChickenBroilerHousesView ();
                    break;

                case ProductionType.Ducks:
                    view = new DuckBroiler.DuckBroilerHousesView ();
                    break;

                case ProductionType.Turkey:
                    view = new TurkeyBroiler.TurkeyBroilerHousesView ();
                    break;

                case ProductionType.LayerCommercial:
                    view = new LayerCommercial.LayerCommercialHousesView ();
                    break;
            }

            return view;
        }

    }
}
