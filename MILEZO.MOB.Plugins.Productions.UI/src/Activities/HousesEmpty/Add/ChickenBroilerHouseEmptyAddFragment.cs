/*
 * Fragment for adding a chicken broiler house-empty record, supplying the type-specific pieces
 * that BaseHouseEmptyAddFragment asks for.
 */
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Plugins.Productions.Core.Activities.HousesEmpty;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.HousesEmpty.Add
{
    internal class ChickenBroilerHouseEmptyAddFragment : BaseHouseEmptyAddFragment<ChickenBroilerHouseEmpty, ChickenBroilerHouseEmptyManager>
    {
        public static ChickenBroilerHouseEmptyAddFragment NewInstance(string locationId)
        {
            // The location id is carried in Arguments, built by CreateArgument, not passed as a
            // constructor parameter.
            var fragment = new ChickenBroilerHouseEmptyAddFragment();
            fragment.Arguments = CreateArgument(locationId);
            return fragment;
        }

        public override BaseHouseEmptyController<ChickenBroilerHouseEmpty, ChickenBroilerHouseEmptyManager> GetController()
        {
            // The controller is resolved from the application's container, not created here.
            return AppState.Instance.Container.GetInstance<ChickenBroilerHouseEmptyController>();
        }

        public override BaseHouseEmptyAddAdapter<ChickenBroilerHouseEmpty> GetAdapter()
        {
            // The adapter wraps the fragment's current model data.
            return new ChickenBroilerHouseEmptyAddAdapter(Data.ModelData);
        }
    }
}
