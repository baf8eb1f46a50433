/*
 * Record list for layer commercial egg counts. It resolves its list controller from the app
 * container, builds the shared record adapter over the fragment's current Data, and opens
 * LayerCommercialEggCountEditActivity when a row is tapped.
 */
using System;
using Android.Content;
using MILEZO.MOB.UI;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggCounts.Portrait;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggCounts.Portrait.Record
{
    internal class LayerCommercialEggCountRecordFragment : BaseEggCountRecordFragment
    {
        public static LayerCommercialEggCountRecordFragment NewInstance(
            ProductionData prodData,
            Int32 batchDay)
        {
            LayerCommercialEggCountRecordFragment fragment = new LayerCommercialEggCountRecordFragment();

            // Arguments come from CreateArgument, which OnCreate reads back on first creation.
            fragment.Arguments = BaseEggCountRecordFragment.CreateArgument(prodData, batchDay);

            return fragment;
        }

        public override Core.DailyInputs.IDailyInputListController GetController()
        {
            return AppState.Instance.Container.GetInstance<LayerCommercialEggCountDetailController>();
        }

        public override BaseEggCountRecordAdapter GetAdapter()
        {
            // OnCreate has already set Data when this runs, so the adapter starts with that list.
            return new BaseEggCountRecordAdapter(Activity, Data);
        }

        public override Intent GetEditRecordIntent()
        {
            return new Intent(Context, typeof(Edit.LayerCommercialEggCountEditActivity));
        }
    }
}
