/*
 * Defines the duck and turkey broiler move edit fragments, which specialise BaseMoveEditFragment
 * with their own move, house-empty and move-in types and managers. Each is created through
 * NewInstance, which attaches the id as fragment arguments. Each then gives the base class a
 * controller resolved from the application container and an adapter over its current model data.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Moves;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Moves;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveIns;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Moves;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Moves.Edit
{
    internal class DuckBroilerMoveEditFragment : BaseMoveEditFragment<DuckBroilerMove, DuckBroilerMoveManager,
        DuckBroilerHouseEmpty, DuckBroilerHouseEmptyManager,
        DuckBroilerMoveIn, DuckBroilerMoveInManager>
    {
        public static DuckBroilerMoveEditFragment NewInstance(string locationId)
        {
            DuckBroilerMoveEditFragment f = new DuckBroilerMoveEditFragment();
            // The id is stored in Arguments rather than a field, so the base fragment reads it
            // from Android's argument bundle.
            f.Arguments = CreateArgument(locationId);

            return f;
        }

        public override BaseMoveController<DuckBroilerMove, DuckBroilerMoveManager, 
            DuckBroilerHouseEmpty, DuckBroilerHouseEmptyManager, DuckBroilerMoveIn, 
            DuckBroilerMoveInManager> GetController()
        {
            // The controller is taken from the shared container in AppState instead of being built
            // here, so that container supplies its dependencies.
            return AppState.Instance.Container.GetInstance<DuckBroilerMoveController>();
        }

        public override BaseMoveEditAdapter<DuckBroilerMove> GetAdapter()
        {
            // Each call builds a new adapter over whatever Data.ModelData holds at that moment.
            return new DuckBroilerMoveEditAdapter(Data.ModelData);
        }
    }

    internal class TurkeyBroilerMoveEditFragment : BaseMoveEditFragment<TurkeyBroilerMove, TurkeyBroilerMoveManager,
        TurkeyBroilerHouseEmpty, TurkeyBroilerHouseEmptyManager,
        TurkeyBroilerMoveIn, TurkeyBroilerMoveInManager>
    {
        public static TurkeyBroilerMoveEditFragment NewInstance(string locationId)
        {
            TurkeyBroilerMoveEditFragment f = new TurkeyBroilerMoveEditFragment();
            f.Arguments = CreateArgument(locationId);

            return f;
        }

        public override BaseMoveController<TurkeyBroilerMove, TurkeyBroilerMoveManager, 
            TurkeyBroilerHouseEmpty, TurkeyBroilerHouseEmptyManager, TurkeyBroilerMoveIn, 
            TurkeyBroilerMoveInManager> GetController()
        {
            // Follows the same pattern as the duck fragment but resolves the turkey controller
            // type.
            return AppState.Instance.Container.GetInstance<TurkeyBroilerMoveController>();
        }

        public override BaseMoveEditAdapter<TurkeyBroilerMove> GetAdapter()
        {
            return new TurkeyBroilerMoveEditAdapter(Data.ModelData);
        }
    }
}
