/*
 * Binds the generic egg weight edit fragment to the layer commercial egg weight type and its
 * manager, supplying the matching detail controller and edit adapter.
 */
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggWeights;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Portrait;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggWeights.Portrait.Edit
{
    internal class LayerCommercialEggWeightEditFragment : BaseEggWeightEditFragment<LayerCommercialEggWeight, LayerCommercialEggWeightManager>
    {
        public static LayerCommercialEggWeightEditFragment NewInstance(string id, int batchDay, ProductionData prodData)
        {
            LayerCommercialEggWeightEditFragment _result = new LayerCommercialEggWeightEditFragment();
            // The id, batch day and production data travel in the fragment's Arguments, built by
            // the base CreateArgument.
            _result.Arguments = CreateArgument(id, batchDay, prodData);
            return _result;
        }

        public override BaseEggWeightDetailController<LayerCommercialEggWeight, LayerCommercialEggWeightManager> GetController()
        {
            // The controller is resolved from the application-wide container held by AppState
            // rather than constructed here.
            return AppState.Instance.Container.GetInstance<LayerCommercialEggWeightDetailController>();
        }

        public override BaseEggWeightEditAdapter<LayerCommercialEggWeight> GetAdapter()
        {
            // The adapter wraps the fragment's current Data.
            return new LayerCommercialEggWeightEditAdapter(Data);
        }
    }
}
