/*
 * Concrete note activity for layer commercial notes. It supplies the note fragment and implements
 * the page-fragment listener. Each page event is routed to the "Note"-tagged
 * LayerCommercialNoteFragment together with the position of the page that sent it. Events from any
 * other sender type are ignored, as are events that arrive when no such fragment is found. An
 * attachment failure shows an alert at once if the activity is resumed; otherwise it sets the
 * base-class flag so the alert appears in OnResumeFragments.
 */
using Android.Support.V4.View;
using System;
using Android.App;
using Android.Content.PM;
using Android.Views;
using MILEZO.MOB.UI;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Notes;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Notes;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Notes
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class LayerCommercialNoteActivity : BaseNoteActivity, BaseNotePageFragment<LayerCommercialNote, LayerCommercialNoteManager>.INoteListener
    {
        protected override BaseFragment GetNoteFragment(ProductionData prodData, int batchDay)
        {
            return LayerCommercialNoteFragment.NewInstance(prodData, batchDay);
        }

        /// <summary>
        /// Opens the parent fragment's attachment screen at the position of the page whose photo
        /// was tapped.
        /// </summary>
        public void ViewAddedPhotoClick(object sender, EventArgs e)
        {
            var pageFragment = sender as LayerCommercialNotePageFragment;

            if(pageFragment != null)
            {
                var fragment = SupportFragmentManager.FindFragmentByTag("Note") as LayerCommercialNoteFragment;

                if (fragment != null)
                {
                    fragment.ShowAttachmentScreen(pageFragment.Position);
                }
            }
        }

        public void OnNoteAttachmentFailed(object sender, EventArgs e)
        {
            // While the activity is not resumed the alert is only flagged; the base class shows it
            // and clears the flag on the next OnResumeFragments.
            if (!this.IsResumed)
            {
                mDelayAttachmentDialog = true;
            }
            else
            {

                CreateAndShowAlert(Strings.App_Error_Title, Strings.AttachmentInput_FailedGetImage, Strings.App_OK);
            }
        }

        /// <summary>
        /// Pushes the page's current data back to the parent fragment at that page's position.
        /// </summary>
        public void OnUpdateNote(object sender, EventArgs e)
        {
            var pageFragment = sender as LayerCommercialNotePageFragment;

            if (pageFragment != null)
            {
                var fragment = SupportFragmentManager.FindFragmentByTag("Note") as LayerCommercialNoteFragment;

                if (fragment != null)
                {
                    fragment.Update(pageFragment.Position, pageFragment.Data);
                }
            }
        }

        /// <summary>
        /// Asks the parent fragment to delete the note at the page's position, passing the page's
        /// data along as well.
        /// </summary>
        public void OnDeleteNote(object sender, EventArgs e)
        {
            var pageFragment = sender as LayerCommercialNotePageFragment;

            if (pageFragment != null)
            {
                var fragment = SupportFragmentManager.FindFragmentByTag("Note") as LayerCommercialNoteFragment;

                if (fragment != null)
                {
                    fragment.Delete(pageFragment.Position, pageFragment.Data);
                }
            }
        }
    }
}
