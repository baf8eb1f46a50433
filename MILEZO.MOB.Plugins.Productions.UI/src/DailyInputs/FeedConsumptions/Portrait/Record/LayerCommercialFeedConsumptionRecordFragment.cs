/*
 * Supplies the layer commercial variant of the feed consumption record list. It resolves its
 * controller from the app container, binds rows with the shared adapter over the fragment's Data
 * list, and sends taps to LayerCommercialFeedConsumptionEditActivity. Build it with NewInstance so
 * the base OnCreate finds production data and batch day in its arguments.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Edit;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;
using Android.Support.V7.Widget;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Portrait;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Record
{
    class LayerCommercialFeedConsumptionRecordFragment : BaseFeedConsumptionRecordFragment
    {
        public static LayerCommercialFeedConsumptionRecordFragment NewInstance(ProductionData prodData, int batchDay)
        {
            var frag = new LayerCommercialFeedConsumptionRecordFragment();
            frag.Arguments = CreateArgument(prodData, batchDay);
            return frag;
        }

		public override IDailyInputListController GetController()
        {
            return MILEZO.MOB.UI.AppState.Instance.Container.GetInstance<LayerCommercialFeedConsumptionDetailController>();
        }

        public override Record.BaseFeedConsumptionRecordAdapter GetAdapter()
        {
            // Runs in OnCreateView, after OnCreate has filled Data, so the adapter holds the same
            // list the fragment replaces later.
            return new Record.BaseFeedConsumptionRecordAdapter(Activity, Data);
        }

        public override Intent GetEditRecordIntent()
        {
            return new Intent(Context, typeof(LayerCommercialFeedConsumptionEditActivity));
        }
    }
}
