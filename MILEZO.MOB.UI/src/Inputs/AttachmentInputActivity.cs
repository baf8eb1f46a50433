using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data.Attachments;
using Object = System.Object;

namespace MILEZO.MOB.UI.Inputs
{
    /// <summary>
    ///     Attachment input activity allow user to attach and manage their file(given) as an attachment. 
    /// </summary>
    /// <remarks>This activity's <see cref="Intent" /> is required to carry th list of <see cref="Attachment"/></remarks>
    [Activity(Theme = "@style/ApplicationTheme",
     Label = "@string/app_name",
     ConfigurationChanges = Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize,
     WindowSoftInputMode = SoftInput.AdjustResize,
     ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class AttachmentInputActivity : BaseFragmentActivity, AttachmentInputFragment.IAttachmentInputListener
    {
        /// <summary>
        ///     Bundle to indicate activity action bar title.
        /// </summary>
        public static readonly string BUNDLE_TITLE = "title";
        /// <summary>
        ///     Bundle to indicate activity upload failed id list.
        /// </summary>
        public static readonly string BUNDLE_UPLOAD_FAILED_IDS = "uploadfailedids";
        /// <summary>
        ///     Bundle to indicate activity upload failed message list.
        /// </summary>
        public static readonly string BUNDLE_UPLOAD_FAILED_MESSAGE = "uploadfailedmessage";
        /// <summary>
        ///     Bundle to indicate <see cref="CrudObjData{Attachment}" /> to pass attachment data.
        /// </summary>
        public static readonly string BUNDLE_ATTACHMENT = "attachment";
        /// <summary>
        ///     Bundle to indicate maximum number acceptable attachment.
        /// </summary>
        public static readonly string BUNDLE_MAX = "maximum";
        /// <summary>
        ///     Bundle to indicate attachment input mode.
        /// </summary>
        /// <remarks>0 = Standalone Attachment, 1 = linked Attachment, 2=challenge Attachment</remarks>
        public static readonly string BUNDLE_MODE = "mode";
        /// <summary>
        ///     Bundle to get passed data.
        /// </summary>
        public static readonly string RESULT_DATA = "data";
        /// <summary>
        ///     Container resource id value to indicate the root container to host <see cref="AttachmentInputFragment" />.
        /// </summary>
        protected override int ContainerResourceId => Resource.Id.fragment_container;
        
        /// <inheritdoc />
        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        /// <inheritdoc />
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_full_screen_actionbar_view);

            if (FindViewById(ContainerResourceId) != null)
            {
                // On recreation the fragment manager restores the existing fragment, so returning
                // here avoids adding a second one.
                if (savedInstanceState != null)
                    return;

                // get extra parameters from Intent
                var title = Intent.GetStringExtra(BUNDLE_TITLE);
                var listUploadFailedId = new List<string>(Intent.GetStringArrayListExtra(BUNDLE_UPLOAD_FAILED_IDS));
                var uploadFailedMessage = Intent.GetStringExtra(BUNDLE_UPLOAD_FAILED_MESSAGE).Deserialize<Dictionary<string, string>>();
                var attachmentData = Intent.GetStringExtra(BUNDLE_ATTACHMENT).Deserialize<CrudObjData<Attachment>>();
                // A missing maximum or mode defaults to 0.
                var maxAttachment = Intent.GetIntExtra(BUNDLE_MAX, 0);
                var inputMode = Intent.GetIntExtra(BUNDLE_MODE, 0);

                // Create an instance of AttachmentInputFragment
                var fragment = AttachmentInputFragment.NewInstance(title, listUploadFailedId, uploadFailedMessage, attachmentData, maxAttachment, inputMode);

                // let AttachmentInputFragment object to fit in AttachmentInputActivity container
                InitializeFragment(fragment, "Fragment", false);
            }
        }

        /// <summary>
        /// OnActivityResult matches this code to recognise the detail screen's result.
        /// </summary>
        private static readonly int REQUEST_CODE_ATTACHMENT_DETAIL = 101;

        /// <inheritdoc />
        protected override void OnPause()
        {
            base.OnPause();
        }

        /// <summary>
        /// Set when a failure is reported while not resumed. The alert is then shown once fragments
        /// resume.
        /// </summary>
        private bool mDelayAttachmentDialog;

        /// <inheritdoc />
        protected override void OnResumeFragments()
        {
            base.OnResumeFragments();

            // The flag is cleared before showing, so each deferred alert appears only once.
            if (mDelayAttachmentDialog)
            {
                mDelayAttachmentDialog = false;
                CreateAndShowAlert(Core.Resources.Strings.App_Error_Title, Core.Resources.Strings.AttachmentInput_FailedGetImage, Core.Resources.Strings.App_OK);
            }
        }

        #region IAttachmentInputListener interface

        /// <inheritdoc />
        public void SaveClick(AttachmentInputFragment fragment, CrudObjData<Attachment> data)
        {
            // Only type 2 returns data to the caller and closes. For other types the activity
            // stays open.
            if (fragment.Type == 2)
            {
                // The fragment is found by the "Fragment" tag it was added with in OnCreate.
                var attachmentInputFragment = SupportFragmentManager.FindFragmentByTag("Fragment") as AttachmentInputFragment;

                // pass data to result
                var resultData = new Intent();
                resultData.PutExtra(RESULT_DATA, attachmentInputFragment.Data.Serialize());
                //set the result so other activity that called this get the correct result
                SetResult(Result.Ok, resultData);
                //finish the activity
                Finish();
            }
        }

        /// <inheritdoc />
        public void OnAttachmentFailed()
        {
            // An alert can't be shown while not resumed, so it is deferred to OnResumeFragments.
            if (IsResumed == false)
                mDelayAttachmentDialog = true;
            else
                CreateAndShowAlert(Core.Resources.Strings.App_Error_Title, Core.Resources.Strings.AttachmentInput_FailedGetImage, Core.Resources.Strings.App_OK);
        }

        /// <inheritdoc />
        public void ItemRowClick(int position)
        {
            var attachmentInputFragment = SupportFragmentManager.FindFragmentByTag("Fragment") as AttachmentInputFragment;

            // Passes the full current state plus the clicked position to the detail screen. Its
            // result replaces the fragment's data in OnActivityResult.
            var intent = new Intent(this, typeof(AttachmentDetailActivity));

            // transfer existed data
            intent.PutExtra(AttachmentDetailActivity.BUNDLE_TITLE, attachmentInputFragment.ActionBarTitle);
            intent.PutStringArrayListExtra(AttachmentDetailActivity.BUNDLE_UPLOAD_FAILED_IDS, attachmentInputFragment.UploadFailedIds);
            intent.PutExtra(AttachmentDetailActivity.BUNDLE_UPLOAD_FAILED_MESSAGE, attachmentInputFragment.UploadFailedMessage.Serialize());
            intent.PutExtra(AttachmentDetailActivity.BUNDLE_ATTACHMENT, attachmentInputFragment.Data.Serialize());
            // new data
            intent.PutExtra(AttachmentDetailActivity.BUNDLE_POSITION, position);

            StartActivityForResult(intent, REQUEST_CODE_ATTACHMENT_DETAIL);
        }

        #endregion

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // attachment detail screen
            if (resultCode == Result.Ok && requestCode == REQUEST_CODE_ATTACHMENT_DETAIL)
            {
                var attachmentInputFragment = SupportFragmentManager.FindFragmentByTag("Fragment") as AttachmentInputFragment;
                // The returned data replaces the fragment's data entirely. A cancelled detail
                // screen leaves the data unchanged.
                attachmentInputFragment.Data = data.GetStringExtra(AttachmentDetailActivity.RESULT_DATA).Deserialize<CrudObjData<Attachment>>();
            }
        }
    }
}
