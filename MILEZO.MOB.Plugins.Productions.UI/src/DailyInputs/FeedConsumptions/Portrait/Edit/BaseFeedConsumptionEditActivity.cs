/*
 * Hosts the edit screen for one feed consumption record in a single fragment container. It takes
 * the record id, batch day and serialized production data either from the launching intent or from
 * its own saved state. The concrete subclass supplies the fragment through GetEditFragment, which
 * the base calls only on a fresh start. On save, the three values are written back into the bundle
 * so a re-creation can read them under the same keys.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using MILEZO.MOB.UI;
using MILEZO.MOB.Data.Productions;
using System;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Edit
{
    public abstract class BaseFeedConsumptionEditActivity : BaseFragmentActivity
    {
        #region "Constants"
		/// <summary>
		/// Extra keys read in OnCreate; the record list fragment writes the same keys when it
		/// launches this activity.
		/// </summary>
		public static readonly string BUNDLE_ID = "feedconsumptionid";
        public static readonly string BUNDLE_BATCH_DAY = "batchday";
        public static readonly string BUNDLE_PRODUCTION_DATA = "proddata";
		#endregion
        string mId;

        //this has become a hack! duz want to change the whole implem "also and ONLY for now!"
        int mBatchDay;
		ProductionData mProdData;

		protected override int ContainerResourceId { get { return Resource.Id.fragment_container; } }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutString("mId", mId);
            outState.PutInt("mBatchDay", mBatchDay);
			outState.PutString("mProdData", mProdData.Serialize());
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_actionbar_view);
            // Goes on only when the inflated layout contains the fragment container.
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    //data from onSaveInstanceState....
                    //since onCreate is called twice.. let's check the bundle
                    mId = savedInstanceState.GetString("mId");
                    mBatchDay = savedInstanceState.GetInt("mBatchDay");
					mProdData = savedInstanceState.GetString("mProdData").Deserialize<ProductionData>();
					// Returns without building a new fragment, since the fragment manager
					// re-attaches the one created before.
					return;
                }

                //data from intent
                //==============================================
                //converts the fragment into an activity
                mId = this.Intent.GetStringExtra(BUNDLE_ID);
                // Falls back to day 0 when the intent carries no batch day extra.
                mBatchDay = this.Intent.GetIntExtra(BUNDLE_BATCH_DAY, 0);

				mProdData = this.Intent.GetStringExtra(BUNDLE_PRODUCTION_DATA).Deserialize<ProductionData>();
				BaseFragment frag = GetEditFragment(mId, mBatchDay, mProdData);
                InitializeFragment(frag);
            }
        }
        protected abstract BaseFragment GetEditFragment(string id, int batchDay, ProductionData prodData);



        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

    }
}
