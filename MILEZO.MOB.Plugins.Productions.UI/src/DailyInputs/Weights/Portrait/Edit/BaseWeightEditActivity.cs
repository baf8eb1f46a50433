/*
 * Hosts one weight edit fragment for a single production type. On first creation OnCreate reads an
 * id, a batch day and a serialized ProductionData from the launching intent. It then asks the
 * subclass for the fragment through GetEditFragment and places it with InitializeFragment. On
 * recreation it restores the same three values from the bundle written by OnSaveInstanceState, and
 * returns without building a new fragment.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights;
using MILEZO.MOB.UI;
using static System.ObjectToJsonExtensions;
using MILEZO.MOB.Data.Productions;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Edit
{
    public abstract class BaseWeightEditActivity : MILEZO.MOB.UI.BaseFragmentActivity
    {
        /// <summary>
        /// Extra keys a caller puts on the launching intent; the saved-state bundle uses its own
        /// keys instead.
        /// </summary>
        public static readonly string BUNDLE_ID = "weightid";
        public static readonly string BUNDLE_BATCH_DAY = "batchday";
        public static readonly string BUNDLE_PRODUCTION_DATA = "proddata";

        private string mId;
        private int mBatchDay;
        private ProductionData mProdData;

        protected abstract BaseFragment GetEditFragment(string id, int batchDay, ProductionData prodData);

        protected override int ContainerResourceId
        {
            get
            {
                return Resource.Id.fragment_container;
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutString("mId", mId);
            outState.PutInt("mBatchDay", mBatchDay);
            // Stored as a string so that OnCreate can rebuild it with Deserialize on recreation.
            outState.PutString("mProdData", mProdData.Serialize());
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);
            // Nothing is read and no fragment is created when the inflated layout lacks the
            // fragment container.
            if (FindViewById(ContainerResourceId) != null) // If phone
            {
                if (savedInstanceState != null)
                {
                    // Restore value from saved state
                    mId = savedInstanceState.GetString("mId");
                    mBatchDay = savedInstanceState.GetInt("mBatchDay");
                    mProdData = savedInstanceState.GetString("mProdData").Deserialize<ProductionData>();
                    return;
                }

                mId = Intent.GetStringExtra(BUNDLE_ID);
                // A missing batch day extra becomes 0.
                mBatchDay = Intent.GetIntExtra(BUNDLE_BATCH_DAY, 0);
                mProdData = Intent.GetStringExtra(BUNDLE_PRODUCTION_DATA).Deserialize<ProductionData>();
                var fragment = GetEditFragment(mId, mBatchDay, mProdData);
                InitializeFragment(fragment);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
