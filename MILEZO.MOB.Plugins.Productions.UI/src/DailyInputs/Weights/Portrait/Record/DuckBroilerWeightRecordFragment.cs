/*
 * Duck broiler variant of the weight record list. It takes DuckBroilerWeightDetailController from
 * the app container, lists rows through the shared BaseWeightRecordAdapter, and starts
 * DuckBroilerWeightEditActivity for a tapped record.
 */
using Android.Content;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Portrait;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Edit;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Record
{
    internal class DuckBroilerWeightRecordFragment : BaseWeightRecordFragment
    {
        /// <summary>
        /// Arguments must be built by CreateArgument, since OnCreate reads the production data and
        /// batch day from them when there is no saved state.
        /// </summary>
        public static DuckBroilerWeightRecordFragment NewInstance(ProductionData prodData, int batchDay)
        {
            var fragment = new DuckBroilerWeightRecordFragment();
            fragment.Arguments = BaseWeightRecordFragment.CreateArgument(prodData, batchDay);

            return fragment;
        }

        public override IDailyInputListController GetController()
        {
            return AppState.Instance.Container.GetInstance<DuckBroilerWeightDetailController>();
        }

        public override BaseWeightRecordAdapter GetAdapter()
        {
            // Invoked from OnCreateView, when Data already holds the restored or empty list.
            return new BaseWeightRecordAdapter(Activity, this.Data);
        }

        public override Intent GetEditRecordIntent()
        {
            return new Intent(Context, typeof(DuckBroilerWeightEditActivity));
        }
    }
}
