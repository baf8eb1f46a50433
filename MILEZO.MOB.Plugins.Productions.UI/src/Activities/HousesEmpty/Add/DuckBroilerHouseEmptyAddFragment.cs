/*
 * Fragment for adding a duck broiler house-empty record, supplying the type-specific pieces that
 * BaseHouseEmptyAddFragment asks for.
 */
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Plugins.Productions.Core.Activities.HousesEmpty;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.HousesEmpty.Add
{
    internal class DuckBroilerHouseEmptyAddFragment : BaseHouseEmptyAddFragment<DuckBroilerHouseEmpty, DuckBroilerHouseEmptyManager>
    {
        public static DuckBroilerHouseEmptyAddFragment NewInstance(string locationId)
        {
            // The location id is carried in Arguments, built by CreateArgument, not passed as a
            // constructor parameter.
            var fragment = new DuckBroilerHouseEmptyAddFragment();
            fragment.Arguments = CreateArgument(locationId);
            return fragment;
        }

        public override BaseHouseEmptyController<DuckBroilerHouseEmpty, DuckBroilerHouseEmptyManager> GetController()
        {
            // The controller is resolved from the application's container, not created here.
            return AppState.Instance.Container.GetInstance<DuckBroilerHouseEmptyController>();
        }

        public override BaseHouseEmptyAddAdapter<DuckBroilerHouseEmpty> GetAdapter()
        {
            // The adapter wraps the fragment's current model data.
            return new DuckBroilerHouseEmptyAddAdapter(Data.ModelData);
        }
    }
}
