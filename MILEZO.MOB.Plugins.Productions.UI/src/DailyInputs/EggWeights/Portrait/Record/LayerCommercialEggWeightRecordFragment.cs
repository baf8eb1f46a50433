/*
 * Binds the egg weight record list to the layer commercial variant. It resolves that variant's
 * detail controller from the app container, uses the shared adapter, and opens
 * LayerCommercialEggWeightEditActivity for a tapped row. NewInstance is the way to create it,
 * since it stores the production data and batch day as arguments.
 */
namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggWeights.Portrait.Record
{
    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;
    using MILEZO.MOB.Data.Productions;
    using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
    using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Portrait;
    using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggWeights.Portrait.Edit;
    using MILEZO.MOB.UI;

    internal class LayerCommercialEggWeightRecordFragment : BaseEggWeightRecordFragment
    {
        #region Factory Methods

        public static LayerCommercialEggWeightRecordFragment NewInstance(ProductionData prodData, int batchDay)
        {
            LayerCommercialEggWeightRecordFragment fragment = new LayerCommercialEggWeightRecordFragment();
            fragment.Arguments = CreateArgument(prodData, batchDay);
            return fragment;
        }

        #endregion

        public override IDailyInputListController GetController()
        {
            return AppState.Instance.Container.GetInstance<LayerCommercialEggWeightDetailController>();
        }

        public override BaseEggWeightRecordAdapter GetAdapter()
        {
            // The adapter gets the fragment's current Data, so it starts with whatever list
            // OnCreate set or restored.
            return new BaseEggWeightRecordAdapter(this.Activity, this.Data);
        }

        public override Intent GetEditRecordIntent()
        {
            return new Intent(this.Context, typeof(LayerCommercialEggWeightEditActivity));
        }
    }
}
