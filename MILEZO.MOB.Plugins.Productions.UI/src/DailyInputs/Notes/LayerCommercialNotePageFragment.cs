/*
 * One page of the note pager. NewInstance stores the page position and its note data as arguments.
 * GetController resolves the same LayerCommercialNoteController type from the app container as the
 * parent fragment does. The activity reads Position and Data from this page whenever the page
 * raises an event.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Notes;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Notes;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Notes
{
    class LayerCommercialNotePageFragment : BaseNotePageFragment<LayerCommercialNote, LayerCommercialNoteManager>
    {
        public static LayerCommercialNotePageFragment NewInstance(int position, NoteData<LayerCommercialNote> data)
        {
            var fragment = new LayerCommercialNotePageFragment();

            fragment.Arguments = CreateArgument(position, data);

            return fragment;
        }

        public override BaseNoteController<LayerCommercialNote, LayerCommercialNoteManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<LayerCommercialNoteController>();
        }
    }
}
