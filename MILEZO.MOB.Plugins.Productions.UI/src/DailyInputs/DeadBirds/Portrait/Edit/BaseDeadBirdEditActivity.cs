/*
 * Hosts a dead-bird edit screen. On first creation it reads an id, a batch day and serialized
 * ProductionData from the launching Intent, asks the subclass for the matching edit fragment
 * through GetEditFragment, and places that fragment in the fragment_container view. On recreation
 * it restores the same three values from the saved-state Bundle instead and adds no fragment.
 * OnSaveInstanceState writes the values back under keys taken from the field names.
 */
using Android.App;
using Android.OS;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.UI;
using Android.Widget;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Portrait;
using MILEZO.MOB.UI.Property;
using Fragment = Android.Support.V4.App.Fragment;
using Android.Content;
using MOB.Common.Error;
using System;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Edit
{
    public abstract class BaseDeadBirdEditActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Intent extra keys the launcher must use; OnCreate reads the id and production data as
        /// strings, and the batch day as an int that defaults to 0 when absent.
        /// </summary>
        public static readonly string BUNDLE_ID = "deadbirdid";
        public static readonly string BUNDLE_BATCH_DAY = "batchday";
        public static readonly string BUNDLE_PRODUCTION_DATA = "proddata";

        private string mId;
        private int mBatchDay;
        private ProductionData mProdData;

        protected override int ContainerResourceId
        {
            get { return Resource.Id.fragment_container; }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Keys come from nameof on the fields, and OnCreate restores with the same nameof
            // keys, so saving and restoring stay in step if a field is renamed.
            outState.PutString(nameof(mId), mId);
            outState.PutInt(nameof(mBatchDay), mBatchDay);
            outState.PutString(nameof(mProdData), mProdData.Serialize());
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            // When the layout has no fragment container, nothing is read or restored and the three
            // fields keep their defaults (null, 0, null).
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    // Non-null savedInstanceState means this activity is being
                    // recreated and the fragment does not need to be added.

                    mId = savedInstanceState.GetString(nameof(mId));
                    mBatchDay = savedInstanceState.GetInt(nameof(mBatchDay));
                    mProdData = savedInstanceState.GetString(nameof(mProdData)).Deserialize<ProductionData>();
                    return;
                }
                else
                {
                    mId = Intent.GetStringExtra(BUNDLE_ID);
                    mBatchDay = Intent.GetIntExtra(BUNDLE_BATCH_DAY, 0);
                    mProdData = Intent.GetStringExtra(BUNDLE_PRODUCTION_DATA).Deserialize<ProductionData>();
                    // The subclass decides which concrete fragment to build; this base only
                    // supplies the values it read from the Intent.
                    var fragment = GetEditFragment(mId, mBatchDay, mProdData);
                       InitializeFragment(fragment);
                }
            }
        }

        protected abstract BaseFragment GetEditFragment(string id, int batchDay, ProductionData prodData);

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
