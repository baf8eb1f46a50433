/*
 * Fragment for adding a turkey broiler house-empty record, supplying the type-specific pieces that
 * BaseHouseEmptyAddFragment asks for.
 */
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Plugins.Productions.Core.Activities.HousesEmpty;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.HousesEmpty.Add
{
    internal class TurkeyBroilerHouseEmptyAddFragment : BaseHouseEmptyAddFragment<TurkeyBroilerHouseEmpty, TurkeyBroilerHouseEmptyManager>
    {
        public static TurkeyBroilerHouseEmptyAddFragment NewInstance(string locationId)
        {
            // The location id is carried in Arguments, built by CreateArgument, not passed as a
            // constructor parameter.
            var fragment = new TurkeyBroilerHouseEmptyAddFragment();
            fragment.Arguments = CreateArgument(locationId);
            return fragment;
        }

        public override BaseHouseEmptyController<TurkeyBroilerHouseEmpty, TurkeyBroilerHouseEmptyManager> GetController()
        {
            // The controller is resolved from the application's container, not created here.
            return AppState.Instance.Container.GetInstance<TurkeyBroilerHouseEmptyController>();
        }

        public override BaseHouseEmptyAddAdapter<TurkeyBroilerHouseEmpty> GetAdapter()
        {
            // The adapter wraps the fragment's current model data.
            return new TurkeyBroilerHouseEmptyAddAdapter(Data.ModelData);
        }
    }
}
