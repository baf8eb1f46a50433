/*
 * Hosts the egg-count edit screen. On first creation it reads a record id, a batch day and
 * serialized production data from the launching intent, asks the subclass for the edit fragment
 * through GetEditFragment, and places that fragment in the fragment container. On recreation the
 * same three values come back from the saved state instead, and no new fragment is built.
 */
using Android.OS;
using Android.Content.PM;
using MILEZO.MOB.UI;
using MILEZO.MOB.Data.Productions;
using System;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggCounts.Portrait.Edit
{
    public abstract class BaseEggCountEditActivity : BaseFragmentActivity
    {
        string mId;
        int mBatchDay;
        ProductionData mProdData;

        /// <summary>
        /// These are the intent extra keys, and the record list fragment fills these same keys when
        /// a row is tapped.
        /// </summary>
        public static readonly string BUNDLE_ID = "eggcountid";
        public static readonly string BUNDLE_BATCH_DAY = "batchday";
        public static readonly string BUNDLE_PRODUCTION_DATA = "proddata";

        protected abstract BaseFragment GetEditFragment(string id, int batchDay, ProductionData prodData);

        protected override int ContainerResourceId
        {
            get { return Resource.Id.fragment_container; }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // These state keys differ from the intent keys and must match the reads in OnCreate.
            outState.PutString("mId", mId);
            outState.PutInt("mBatchDay", mBatchDay);
            outState.PutString("mProdData", mProdData.Serialize());
        }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            // If the layout has no container view, nothing is read and the fields keep their
            // defaults.
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    mId = savedInstanceState.GetString("mId");
                    mBatchDay = savedInstanceState.GetInt("mBatchDay");
                    mProdData = savedInstanceState.GetString("mProdData").Deserialize<ProductionData>();
                }
                else
                {
                    mId = Intent.GetStringExtra(BUNDLE_ID);
                    // A missing batch-day extra yields 0.
                    mBatchDay = Intent.GetIntExtra(BUNDLE_BATCH_DAY, 0);
                    mProdData = Intent.GetStringExtra(BUNDLE_PRODUCTION_DATA).Deserialize<ProductionData>();

                    BaseFragment fragment = GetEditFragment(mId, mBatchDay, mProdData);
                    InitializeFragment(fragment, null, false);
                }
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
