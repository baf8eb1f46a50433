/*
 * Dead-bird add screen for layer commercial flocks. It sets the generic fragment to the layer
 * commercial record and manager types, gets its controller from the app's container and builds its
 * adapter from the current Data.
 */
using Android.OS;
using MILEZO.MOB.UI;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Portrait;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Add
{
    internal class LayerCommercialDeadBirdAddFragment : BaseDeadBirdAddFragment<LayerCommercialDeadBird, LayerCommercialDeadBirdManager>
    {
        /// <summary>
        /// The fragment gets its arguments from CreateArgument; OnCreate reads them when there is
        /// no saved state.
        /// </summary>
        public static LayerCommercialDeadBirdAddFragment NewInstance(ProductionData prodData, int batchDay)
        {
            var fragment = new LayerCommercialDeadBirdAddFragment();
            fragment.Arguments = CreateArgument(prodData, batchDay);
            return fragment;
        }

        public override BaseDeadBirdDetailController<LayerCommercialDeadBird, LayerCommercialDeadBirdManager>
            GetController()
        {
            // Gets the controller from the app-wide container; the base fragment calls this once
            // in OnCreate.
            return AppState.Instance.Container.GetInstance<LayerCommercialDeadBirdDetailController>();
        }

        public override BaseDeadBirdAddAdapter<LayerCommercialDeadBird> GetAdapter()
        {
            // Runs in OnCreateView after OnCreate has set Data, so the adapter starts with the
            // empty or restored data.
            return new LayerCommercialDeadBirdAddAdapter(Data);
        }
    }

    internal class LayerCommercialDeadBirdAddAdapter : BaseDeadBirdAddAdapter<LayerCommercialDeadBird>
    {
        public LayerCommercialDeadBirdAddAdapter(DeadBirdData<LayerCommercialDeadBird> datas):
            base(datas)
        {
        }
    }
}
