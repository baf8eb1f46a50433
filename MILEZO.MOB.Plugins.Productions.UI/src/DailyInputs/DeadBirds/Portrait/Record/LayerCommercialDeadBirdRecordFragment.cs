/*
 * Commercial layer variant of the dead-bird record list. Records come from
 * LayerCommercialDeadBirdDetailController resolved from the application container, and a tapped
 * record opens LayerCommercialDeadBirdEditActivity.
 */
using Android.OS;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Portrait;
using MILEZO.MOB.UI;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Edit;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Record
{
    internal class LayerCommercialDeadBirdRecordFragment : BaseDeadBirdRecordFragment
    {
        /// <summary>
        /// Puts the production data and batch day into the arguments under the keys the base
        /// OnCreate reads on first creation.
        /// </summary>
        public static LayerCommercialDeadBirdRecordFragment NewInstance(ProductionData prodData, int batchDay)
        {
            var frag = new LayerCommercialDeadBirdRecordFragment();
            frag.Arguments = CreateArgument(prodData, batchDay);
            return frag;
        }

        public override IDailyInputListController GetController()
        {
            return AppState.Instance.Container.GetInstance<LayerCommercialDeadBirdDetailController>();
        }

        public override BaseDeadBirdRecordAdapter GetAdapter()
        {
            // Called from OnCreateView, so the adapter starts with the same list instance Data
            // holds then.
            return new BaseDeadBirdRecordAdapter(Activity, Data);
        }

        public override Intent GetEditRecordIntent()
        {
            return new Intent(Context, typeof(LayerCommercialDeadBirdEditActivity));
        }
    }

}
