/*
 * Hosts the chicken broiler notes screen: GetNoteFragment supplies the note fragment, and the
 * activity acts as the page fragments' listener. It forwards each page event to the fragment found
 * under the tag "Note". Every forwarding handler ignores senders that are not chicken broiler
 * pages, and does nothing when no chicken broiler note fragment carries that tag. Photo viewing,
 * updates and deletes are identified by the page's Position in the pager.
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
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs;
using MILEZO.MOB.Plugins.Productions.Core;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Notes;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.UI;
using Object = System.Object;
using MILEZO.MOB.UI.Common;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Notes
{
    /// <summary>
    /// Locked to portrait. AdjustResize resizes the layout when the soft keyboard opens rather than
    /// letting it be covered.
    /// </summary>
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait)]
    public class ChickenBroilerNoteActivity : BaseNoteActivity, BaseNotePageFragment<ChickenBroilerNote, ChickenBroilerNoteManager>.INoteListener
    {
        protected override BaseFragment GetNoteFragment(ProductionData prodData, int batchDay)
        {
            return ChickenBroilerNoteFragment.NewInstance(prodData, batchDay);
        }

        public void ViewAddedPhotoClick(object sender, System.EventArgs e)
        {
            var page = sender as ChickenBroilerNotePageFragment;
            if (page != null)
            {
                var noteFragment = SupportFragmentManager.FindFragmentByTag("Note") as ChickenBroilerNoteFragment;
                if (noteFragment != null)
                {
                    noteFragment.ShowAttachmentScreen(page.Position);
                }
            }
        }

        /// <summary>
        /// While the activity is not resumed the alert is not shown; mDelayAttachmentDialog is set
        /// instead and the method returns, leaving the alert to code that reads that flag.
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
            var page = sender as ChickenBroilerNotePageFragment;
            if (page != null)
            {
                var noteFragment = SupportFragmentManager.FindFragmentByTag("Note") as ChickenBroilerNoteFragment;
                if (noteFragment != null)
                {
                    // Passes the page's current Data object along with its position, so the note
                    // fragment receives both the index and the note that page holds.
                    noteFragment.Update(page.Position, page.Data);
                }
            }
        }

        public void OnDeleteNote(object sender, System.EventArgs e)
        {
            var page = sender as ChickenBroilerNotePageFragment;
            if (page != null)
            {
                var noteFragment = SupportFragmentManager.FindFragmentByTag("Note") as ChickenBroilerNoteFragment;
                if (noteFragment != null)
                {
                    noteFragment.Delete(page.Position, page.Data);
                }
            }
        }
    }
}
