/*
 * Fragment for adding a commercial layer house-empty record, supplying the type-specific pieces
 * that BaseHouseEmptyAddFragment asks for.
 */
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.HousesEmpty;
using MILEZO.MOB.Plugins.Productions.Core.Activities.HousesEmpty;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.HousesEmpty.Add
{
    internal class LayerCommercialHouseEmptyAddFragment : BaseHouseEmptyAddFragment<LayerCommercialHouseEmpty, LayerCommercialHouseEmptyManager>
    {
        public static LayerCommercialHouseEmptyAddFragment NewInstance(string locationId)
        {
            // The location id is carried in Arguments, built by CreateArgument, not passed as a
            // constructor parameter.
            var fragment = new LayerCommercialHouseEmptyAddFragment();
            fragment.Arguments = CreateArgument(locationId);
            return fragment;
        }

        public override BaseHouseEmptyController<LayerCommercialHouseEmpty, LayerCommercialHouseEmptyManager> GetController()
        {
            // The controller is resolved from the application's container, not created here.
            return AppState.Instance.Container.GetInstance<LayerCommercialHouseEmptyController>();
        }

        public override BaseHouseEmptyAddAdapter<LayerCommercialHouseEmpty> GetAdapter()
        {
            // The adapter wraps the fragment's current model data.
            return new LayerCommercialHouseEmptyAddAdapter(Data.ModelData);
        }
    }
}
