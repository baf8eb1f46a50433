/*
 * Layer commercial note fragment. NewInstance stores the production data and batch day as
 * arguments through the base CreateArgument. The overrides resolve the controller from the app
 * container and build an adapter over this fragment's Data.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Notes;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Notes;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Notes
{
    class LayerCommercialNoteFragment :BaseNoteFragment<LayerCommercialNote, LayerCommercialNoteManager>
    {
        public static LayerCommercialNoteFragment NewInstance(ProductionData prodData, int batchDay)
        {
            var fragment = new LayerCommercialNoteFragment();

            // The values travel in Arguments, so they are available again if the system recreates
            // the fragment.
            fragment.Arguments = CreateArgument(prodData, batchDay);

            return fragment;
        }

        public override BaseNoteController<LayerCommercialNote, LayerCommercialNoteManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<LayerCommercialNoteController>();
        }

        public override BaseNoteAdapter<LayerCommercialNote, LayerCommercialNoteManager> GetAdapter()
        {
            return new LayerCommercialNoteAdapter(this, Data);
        }
    }
}
