/*
 * Binds the shared note classes to chicken broiler notes: a page fragment for a single note, an
 * adapter that creates those pages, and the note fragment that owns the adapter. Both fragments
 * resolve ChickenBroilerNoteController from the application container. Their NewInstance factories
 * store their inputs in Arguments through the base CreateArgument.
 */
using System;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Plugins.Productions.Core;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Notes;
using Android.App;
using Android.Content.PM;
using Android.Support.V4.App;
using Android.Support.V4.View;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.UI;
using Object = System.Object;
using MILEZO.MOB.UI.Common;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Notes
{
    class ChickenBroilerNotePageFragment : BaseNotePageFragment<ChickenBroilerNote, ChickenBroilerNoteManager>
    {
        /// <summary>
        /// Puts position and note into Arguments rather than fields, so the values travel with the
        /// fragment's Arguments bundle when Android re-creates it through its no-argument
        /// constructor.
        /// </summary>
        public static ChickenBroilerNotePageFragment NewInstance(int position, NoteData<ChickenBroilerNote> data)
        {
            ChickenBroilerNotePageFragment frag = new ChickenBroilerNotePageFragment();
            frag.Arguments = CreateArgument(position, data);
            return frag;
        }

        public override BaseNoteController<ChickenBroilerNote, ChickenBroilerNoteManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<ChickenBroilerNoteController>();
        }
    }

    class ChickenBroilerNoteAdapter : BaseNoteAdapter<ChickenBroilerNote, ChickenBroilerNoteManager>
    {
        public ChickenBroilerNoteAdapter(BaseFragment fragment, NoteDataList<ChickenBroilerNote> datas)
            : base(fragment, datas)
        {

        }

        protected override BaseFragment GetNotePageFragment(int position, NoteData<ChickenBroilerNote> data)
        {
            return ChickenBroilerNotePageFragment.NewInstance(position, data);
        }
    }

    class ChickenBroilerNoteFragment : BaseNoteFragment<ChickenBroilerNote, ChickenBroilerNoteManager>
    {
        public static ChickenBroilerNoteFragment NewInstance(ProductionData prodData, int batchDay)
        {
            ChickenBroilerNoteFragment frag = new ChickenBroilerNoteFragment();
            frag.Arguments = CreateArgument(prodData, batchDay);
            return frag;
        }

        public override BaseNoteController<ChickenBroilerNote, ChickenBroilerNoteManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<ChickenBroilerNoteController>();
        }

        /// <summary>
        /// Passing this fragment makes the adapter's pages live in its child fragment manager. The
        /// adapter keeps the current Data list until its own Data property is reassigned.
        /// </summary>
        public override BaseNoteAdapter<ChickenBroilerNote, ChickenBroilerNoteManager> GetAdapter()
        {
            return new ChickenBroilerNoteAdapter(this, Data);
        }
    }
}
