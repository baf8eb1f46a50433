/*
 * Hosts a single note fragment in a portrait activity, taking the batch day and the JSON-encoded
 * production data from the launching intent on first creation and from saved state after
 * recreation. Subclasses supply the fragment through GetNoteFragment. It is added only when there
 * is no saved state, because the fragment manager restores it otherwise. A flag lets an
 * attachment-failure alert that arrives while the activity is not resumed be shown later, in
 * OnResumeFragments.
 */
using Android.Support.V4.View;
using Android.OS;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.UI;
using Android.Views;
using Android.App;
using Android.Content.PM;
using System;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Notes
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public abstract class BaseNoteActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Intent extra keys that callers use to pass the batch day and the JSON-serialized
        /// ProductionData.
        /// </summary>
        public static readonly string BUNDLE_BATCH_DAY = "day";
        public static readonly string BUNDLE_PRODUCTION_DATA = "proddata";

        private int mBatchDay;
        private ProductionData mProdData;

        /// <summary>
        /// Set by subclasses when an attachment error arrives while the activity is not resumed. It
        /// is saved with the instance state so the pending alert survives recreation.
        /// </summary>
        protected bool mDelayAttachmentDialog = false;
        protected ViewPager mViewPager;

        /// <summary>
        /// Builds the fragment placed in the container; OnCreate calls it only on a fresh launch.
        /// </summary>
        protected abstract BaseFragment GetNoteFragment(ProductionData prodData, int batchDay);

        protected override int ContainerResourceId => Resource.Id.fragment_container;

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutInt("mBatchDay", mBatchDay);
            // The production data is stored as a JSON string, and OnCreate reverses this with
            // Deserialize.
            outState.PutString("mProdData", ObjectToJsonExtensions.Serialize(mProdData));
            outState.PutBoolean("mDelayAttachmentDialog", mDelayAttachmentDialog);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            if (savedInstanceState != null)
            {
                mBatchDay = savedInstanceState.GetInt("mBatchDay", 0);
                mProdData = ObjectToJsonExtensions.Deserialize<ProductionData>(savedInstanceState.GetString("mProdData"));
                mDelayAttachmentDialog = savedInstanceState.GetBoolean("mDelayAttachmentDialog", false);
            }
            else
            {
                // A missing extra yields day 0.
                mBatchDay = Intent.GetIntExtra(BUNDLE_BATCH_DAY, 0);
                mProdData = ObjectToJsonExtensions.Deserialize<ProductionData>(Intent.GetStringExtra(BUNDLE_PRODUCTION_DATA));

                var frag = GetNoteFragment(mProdData, mBatchDay);
                // Subclasses look the fragment up by the tag "Note", so this tag and theirs must
                // match.
                InitializeFragment(frag, "Note", false);
            }
        }

        protected override void OnResumeFragments()
        {
            base.OnResumeFragments();

            if(mDelayAttachmentDialog)
            {
                // Cleared before the alert is shown, so each deferred failure produces one alert.
                mDelayAttachmentDialog = false;

                CreateAndShowAlert(Strings.App_Error_Title, Strings.AttachmentInput_FailedGetImage, Strings.App_OK);
            }
        }
    }
}
