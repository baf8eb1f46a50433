/*
 * Completes the generic add-fragment base for LayerCommercialEggWeight. NewInstance packs the
 * production data and batch day through the base CreateArgument, GetController resolves the detail
 * controller from the application's container, and GetAdapter wraps the current Data in an adapter
 * subclass that adds no behaviour of its own.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggWeights;
using MILEZO.MOB.UI;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Portrait;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggWeights.Portrait.Add {
    internal class LayerCommercialEggWeightAddFragment : BaseEggWeightAddFragment<LayerCommercialEggWeight, LayerCommercialEggWeightManager> {
        public static LayerCommercialEggWeightAddFragment NewInstance(ProductionData prodData, int batchDay) {
            var f = new LayerCommercialEggWeightAddFragment();
            f.Arguments = CreateArgument(prodData, batchDay);

            return f;
        }

        public override BaseEggWeightDetailController<LayerCommercialEggWeight, LayerCommercialEggWeightManager> GetController() {
            return AppState.Instance.Container.GetInstance<LayerCommercialEggWeightDetailController>();
        }
        public override BaseEggWeightAddAdapter<LayerCommercialEggWeight> GetAdapter() {
            // Called from the base OnCreateView after OnCreate has set Data, so the adapter starts
            // with either the empty record or the restored one.
            return new LayerCommercialEggWeightAddAdapter(this.Data);
        }
    }

    internal class LayerCommercialEggWeightAddAdapter : BaseEggWeightAddAdapter<LayerCommercialEggWeight> {
        public LayerCommercialEggWeightAddAdapter(EggWeightData<LayerCommercialEggWeight> datas)
            : base(datas) { }
    }
}
