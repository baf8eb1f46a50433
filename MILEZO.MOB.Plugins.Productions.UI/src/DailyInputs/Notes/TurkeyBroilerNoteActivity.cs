/*
 * Gathers the turkey broiler notes screen: the activity, its note fragment, the adapter that
 * fragment creates, and the page fragment for one note. Each page reports photo clicks, updates
 * and deletes to the activity as its INoteListener. The activity finds the
 * TurkeyBroilerNoteFragment tagged "Note" and calls it with the page's Position. A failed
 * attachment shows an alert only while the activity is resumed.
 */
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Notes;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs;
using MILEZO.MOB.Plugins.Productions.Core;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common;
using Android.Content.PM;
using Android.Support.V4.App;
using Android.App;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Views;
using Android.Widget;
using System;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions;
using Object = System.Object;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Notes
{
    /// <summary>
    /// The screen stays in portrait, and AdjustResize resizes the window for the soft keyboard
    /// instead of panning it.
    /// </summary>
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait)]
    public class TurkeyBroilerNoteActivity : BaseNoteActivity, BaseNotePageFragment<TurkeyBroilerNote, TurkeyBroilerNoteManager>.INoteListener
    {
        protected override BaseFragment GetNoteFragment(ProductionData prodData, int batchDay)
        {
            return TurkeyBroilerNoteFragment.NewInstance(prodData, batchDay);
        }

        /// <summary>
        /// Only a TurkeyBroilerNotePageFragment sender is handled. The attachment screen then opens
        /// for that page's position, say 0 for the first note in the pager.
        /// </summary>
        public void ViewAddedPhotoClick(object sender, System.EventArgs e)
        {
            var page = sender as TurkeyBroilerNotePageFragment;
            if (page != null)
            {
                var noteFragment = SupportFragmentManager.FindFragmentByTag("Note") as TurkeyBroilerNoteFragment;
                if (noteFragment != null)
                {
                    noteFragment.ShowAttachmentScreen(page.Position);
                }
            }
        }

        /// <summary>
        /// If the activity is not resumed, the alert is deferred through mDelayAttachmentDialog.
        /// Otherwise it uses the shared error title, failed-image message and OK label.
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

        /// <summary>
        /// Forwards the page's position and current Data to the note fragment's Update. Nothing
        /// happens if the sender is another page type or no turkey broiler note fragment is tagged
        /// "Note".
        /// </summary>
        public void OnUpdateNote(object sender, System.EventArgs e)
        {
            var page = sender as TurkeyBroilerNotePageFragment;
            if (page != null)
            {
                var noteFragment = SupportFragmentManager.FindFragmentByTag("Note") as TurkeyBroilerNoteFragment;
                if (noteFragment != null)
                {
                    noteFragment.Update(page.Position, page.Data);
                }
            }
        }

        public void OnDeleteNote(object sender, System.EventArgs e)
        {
            var page = sender as TurkeyBroilerNotePageFragment;
            if (page != null)
            {
                var noteFragment = SupportFragmentManager.FindFragmentByTag("Note") as TurkeyBroilerNoteFragment;
                if (noteFragment != null)
                {
                    noteFragment.Delete(page.Position, page.Data);
                }
            }
        }
    }
    class TurkeyBroilerNoteAdapter : BaseNoteAdapter<TurkeyBroilerNote, TurkeyBroilerNoteManager>
    {
        /// <summary>
        /// Relies on the base constructor, which keeps the list and uses the fragment's
        /// ChildFragmentManager for the pages.
        /// </summary>
        public TurkeyBroilerNoteAdapter(BaseFragment fragment, NoteDataList<TurkeyBroilerNote> datas)
            : base(fragment, datas)
        {
        }

        protected override BaseFragment GetNotePageFragment(int position, NoteData<TurkeyBroilerNote> data)
        {
            return TurkeyBroilerNotePageFragment.NewInstance(position, data);
        }
    }

    class TurkeyBroilerNoteFragment : BaseNoteFragment<TurkeyBroilerNote, TurkeyBroilerNoteManager>
    {
        public static TurkeyBroilerNoteFragment NewInstance(ProductionData prodData, int batchDay)
        {
            TurkeyBroilerNoteFragment frag = new TurkeyBroilerNoteFragment();
            frag.Arguments = CreateArgument(prodData, batchDay);
            return frag;
        }

        /// <summary>
        /// Resolved from the application container, the same controller type the turkey page
        /// fragment requests.
        /// </summary>
        public override BaseNoteController<TurkeyBroilerNote, TurkeyBroilerNoteManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<TurkeyBroilerNoteController>();
        }

        public override BaseNoteAdapter<TurkeyBroilerNote, TurkeyBroilerNoteManager> GetAdapter()
        {
            return new TurkeyBroilerNoteAdapter(this, Data);
        }
    }

    class TurkeyBroilerNotePageFragment : BaseNotePageFragment<TurkeyBroilerNote, TurkeyBroilerNoteManager>
    {
        /// <summary>
        /// Arguments hold position and note through CreateArgument, so the values survive with the
        /// fragment's Arguments bundle.
        /// </summary>
        public static TurkeyBroilerNotePageFragment NewInstance(int position, NoteData<TurkeyBroilerNote> data)
        {
            TurkeyBroilerNotePageFragment frag = new TurkeyBroilerNotePageFragment();
            frag.Arguments = CreateArgument(position, data);
            return frag;
        }

        public override BaseNoteController<TurkeyBroilerNote, TurkeyBroilerNoteManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<TurkeyBroilerNoteController>();
        }
    }
}
