/*
 * Holds the whole duck broiler notes screen: the activity, the note fragment it hosts, the adapter
 * that fragment creates, and the per-note page fragments the adapter serves. Page fragments raise
 * events to the activity as its INoteListener. The activity forwards them to the note fragment
 * tagged "Note", using the page's Position. Both fragments take DuckBroilerNoteController from the
 * application container.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs;
using MILEZO.MOB.Plugins.Productions.Core;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Notes;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.UI;
using Object = System.Object;
using MILEZO.MOB.UI.Common;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Notes
{
    /// <summary>
    /// Portrait only; AdjustResize makes the window resize when the soft keyboard appears.
    /// </summary>
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait)]
    public class DuckBroilerNoteActivity : BaseNoteActivity, BaseNotePageFragment<DuckBroilerNote, DuckBroilerNoteManager>.INoteListener
    {
        protected override BaseFragment GetNoteFragment(ProductionData prodData, int batchDay)
        {
            return DuckBroilerNoteFragment.NewInstance(prodData, batchDay);
        }

        /// <summary>
        /// The sender must be a duck broiler page; any other sender, or no duck broiler note
        /// fragment under the tag "Note", makes the click a no-op. Otherwise the note fragment
        /// opens the attachment screen for the page's position.
        /// </summary>
        public void ViewAddedPhotoClick(object sender, System.EventArgs e)
        {
            var page = sender as DuckBroilerNotePageFragment;
            if (page != null)
            {
                var noteFragment = SupportFragmentManager.FindFragmentByTag("Note") as DuckBroilerNoteFragment;
                if (noteFragment != null)
                {
                    noteFragment.ShowAttachmentScreen(page.Position);
                }
            }
        }

        /// <summary>
        /// Shows the failed-image alert only while resumed. Otherwise it sets
        /// mDelayAttachmentDialog and returns, leaving the alert to code that reads the flag.
        /// </summary>
        public void OnNoteAttachmentFailed(object sender, System.EventArgs e)
        {
            if (!IsResumed)
            {
                mDelayAttachmentDialog = true;
                return;
            }
            CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, MILEZO.MOB.Core.Resources.Strings.AttachmentInput_FailedGetImage,
                MILEZO.MOB.Core.Resources.Strings.App_OK, null);
        }

        public void OnUpdateNote(object sender, System.EventArgs e)
        {
            var page = sender as DuckBroilerNotePageFragment;
            if (page != null)
            {
                var noteFragment = SupportFragmentManager.FindFragmentByTag("Note") as DuckBroilerNoteFragment;
                if (noteFragment != null)
                {
                    noteFragment.Update(page.Position, page.Data);
                }
            }
        }

        /// <summary>
        /// Deletion is keyed by both the page's position and its Data, so the note fragment
        /// receives the index and the note that page held.
        /// </summary>
        public void OnDeleteNote(object sender, System.EventArgs e)
        {
            var page = sender as DuckBroilerNotePageFragment;
            if (page != null)
            {
                var noteFragment = SupportFragmentManager.FindFragmentByTag("Note") as DuckBroilerNoteFragment;
                if (noteFragment != null)
                {
                    noteFragment.Delete(page.Position, page.Data);
                }
            }
        }
    }
    class DuckBroilerNoteAdapter : BaseNoteAdapter<DuckBroilerNote, DuckBroilerNoteManager>
    {
        /// <summary>
        /// The base constructor keeps the list and adds pages to the given fragment's child
        /// fragment manager.
        /// </summary>
        public DuckBroilerNoteAdapter(BaseFragment fragment, NoteDataList<DuckBroilerNote> datas)
            : base(fragment, datas)
        {

        }

        protected override BaseFragment GetNotePageFragment(int position, NoteData<DuckBroilerNote> data)
        {
            return DuckBroilerNotePageFragment.NewInstance(position, data);
        }
    }

    class DuckBroilerNoteFragment : BaseNoteFragment<DuckBroilerNote, DuckBroilerNoteManager>
    {
        /// <summary>
        /// Production data and batch day go into Arguments via CreateArgument, so they persist with
        /// the fragment's Arguments bundle.
        /// </summary>
        public static DuckBroilerNoteFragment NewInstance(ProductionData prodData, int batchDay)
        {
            DuckBroilerNoteFragment frag = new DuckBroilerNoteFragment();
            frag.Arguments = CreateArgument(prodData, batchDay);
            return frag;
        }

        public override BaseNoteController<DuckBroilerNote, DuckBroilerNoteManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<DuckBroilerNoteController>();
        }

        public override BaseNoteAdapter<DuckBroilerNote, DuckBroilerNoteManager> GetAdapter()
        {
            return new DuckBroilerNoteAdapter(this, Data);
        }
    }
    class DuckBroilerNotePageFragment : BaseNotePageFragment<DuckBroilerNote, DuckBroilerNoteManager>
    {
        /// <summary>
        /// Position and note are stored in Arguments so the page can be rebuilt from its bundle.
        /// </summary>
        public static DuckBroilerNotePageFragment NewInstance(int position, NoteData<DuckBroilerNote> data)
        {
            DuckBroilerNotePageFragment frag = new DuckBroilerNotePageFragment();
            frag.Arguments = CreateArgument(position, data);
            return frag;
        }


        public override BaseNoteController<DuckBroilerNote, DuckBroilerNoteManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<DuckBroilerNoteController>();
        }
    }
}
