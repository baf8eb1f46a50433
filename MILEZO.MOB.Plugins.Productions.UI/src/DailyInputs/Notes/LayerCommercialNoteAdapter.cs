/*
 * Pager adapter for layer commercial notes. The base adapter holds the note list, and this
 * subclass only creates a LayerCommercialNotePageFragment for each position and its note data.
 */
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Notes;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Notes;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Notes
{
    class LayerCommercialNoteAdapter : BaseNoteAdapter<LayerCommercialNote, LayerCommercialNoteManager>
    {
        public LayerCommercialNoteAdapter(BaseFragment fragment, NoteDataList<LayerCommercialNote> datas) : base(fragment, datas)
        {
        }

        protected override BaseFragment GetNotePageFragment(int position, NoteData<LayerCommercialNote> data)
        {
            return LayerCommercialNotePageFragment.NewInstance(position, data);
        }
    }
}
