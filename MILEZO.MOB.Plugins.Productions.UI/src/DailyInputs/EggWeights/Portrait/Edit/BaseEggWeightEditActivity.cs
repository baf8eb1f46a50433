/*
 * Hosts the edit screen for one egg weight record and hands the actual UI to a fragment that each
 * subclass builds in GetEditFragment. On first launch, the record id, batch day and production
 * data arrive as intent extras and are kept in fields. On recreation they come back from the saved
 * bundle instead, and no new fragment is created on that path. The production data is stored as a
 * serialized string in both places and deserialized when read back.
 */
namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggWeights.Portrait.Edit
{
    using System.Text;

    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;
    using MILEZO.MOB.Data.Productions;
    using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
    using MILEZO.MOB.UI;
using System;
using Resource = MILEZO.MOB.Plugins.Productions.UI.Resource;

    public abstract class BaseEggWeightEditActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Extra keys that callers use to pass the record id, batch day and serialized
        /// ProductionData; the record list fragment puts exactly these on its edit intent.
        /// </summary>
        public static readonly string BUNDLE_ID = "eggweightid";
        public static readonly string BUNDLE_BATCH_DAY = "batchday";
        public static readonly string BUNDLE_PRODUCTION_DATA = "proddata";

        private string mId;
        private int mBatchDay;
        private ProductionData mProdData;

        protected override int ContainerResourceId
        {
            get
            {
                return Resource.Id.fragment_container;
            }
        }

        protected abstract BaseFragment GetEditFragment(string id, int batchDay, ProductionData prodData);

        #region [Life Cycle]
        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutString("mId", this.mId);
            outState.PutInt("mBatchDay", this.mBatchDay);
            // The ProductionData is serialized to a string so it fits in the bundle; OnCreate
            // reverses this with Deserialize under the same key.
            outState.PutString("mProdData", this.mProdData.Serialize());
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_actionbar_view);
            // The fields are read only when the layout holds the fragment container; otherwise
            // they stay at their defaults.
            if (this.FindViewById(this.ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    this.mId = savedInstanceState.GetString("mId");
                    this.mBatchDay = savedInstanceState.GetInt("mBatchDay");
                    this.mProdData = savedInstanceState.GetString("mProdData").Deserialize<ProductionData>();
                }
                else
                {
                    this.mId = this.Intent.GetStringExtra(BUNDLE_ID);
                    // A missing batch-day extra yields 0.
                    this.mBatchDay = this.Intent.GetIntExtra(BUNDLE_BATCH_DAY, 0);
                    this.mProdData = this.Intent.GetStringExtra(BUNDLE_PRODUCTION_DATA).Deserialize<ProductionData>();

                    // The fragment is created only on first launch, so recreation does not add a
                    // second one.
                    BaseFragment fragment = this.GetEditFragment(this.mId, this.mBatchDay, this.mProdData);
                    this.InitializeFragment(fragment, null, false);
                }
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        #endregion
    }
}
