/*
 * Hosts the farm list and the farm edit screen in one portrait activity. On a fresh start it puts
 * the selection fragment into the layout's fragment container. The list's edit action pushes the
 * edit fragment onto the back stack, and saving the edit either closes the activity or returns to
 * the list. The app and database services are fetched before the restore check, so they are set
 * even when the activity is recreated and the system brings the fragments back by itself.
 */
using Android.App;
using Android.Content.PM;
using Android.Support.V4.App;
using Android.Views;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.UI;
using MILEZO.MOB.Plugins.Main.UI.Setup;
using Android.OS;
using MOB.Common.DB;

namespace MILEZO.MOB.Plugins.Main.UI.Farms.Selection
{
    [Activity(
        Theme = "@style/ApplicationTheme",
        Label = "@string/app_name",
        WindowSoftInputMode = SoftInput.AdjustResize,
        ScreenOrientation = ScreenOrientation.Portrait
        )]
    public class FarmSelectionActivity : MultiFragmentActivity, FarmSelectionFragment.IFarmSelectionListener, FarmEditSelectionFragment.IFarmEditSelectionListener
    {
        private IMilezoAppService mAppService;
        private IDatabaseService mDbService;

        /// <summary>
        /// Id of the container FrameLayout in activity_actionbar_view; OnCreate also uses it to
        /// test whether the inflated layout has that container at all.
        /// </summary>
        protected override int ContainerResourceId
        {
            get { return Resource.Id.fragment_container; }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportReselectFarm = false;
            SetContentView(Resource.Layout.activity_actionbar_view);

            // Check whether the activity is using the layout version with
            // the fragment_container FrameLayout. If so, we must add the first fragment
            if (FindViewById(ContainerResourceId) != null)
            {
                mAppService = AppState.Instance.Container.GetInstance<IMilezoAppService>();
                mDbService = AppState.Instance.Container.GetInstance<IDatabaseService>();

                // However, if we're being restored from a previous state, then we don't need to do anything and
                // should return or else we could end up with overlapping fragments
                if (savedInstanceState != null)
                {
                    return;
                }

                FarmSelectionFragment fragment = FarmSelectionFragment.NewInstance();
                InitializeFragment(fragment);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        #region IFarmSelectionListener Handle
        public void FarmSelectionEditClicked(object sender, System.EventArgs e)
        {
            // Going on the back stack lets the back button, or PopBackstack after a save, return
            // to the farm list beneath it.
            AddToBackStack(FarmEditSelectionFragment.NewInstance());
        }
        #endregion

        #region IFarmEditSelectionListener Handle
        public void FarmEditSelectionSaveClicked(object sender, System.EventArgs e)
        {
            // The readable unit of work exists only for the single-farm check and is disposed by
            // the using block. With a single farm the whole activity finishes; otherwise popping
            // the back stack removes the edit fragment and shows the selection fragment again.
            using (var readDbUow = mDbService.CreateReadable())
            {
                if (mAppService.IsSingleFarm(readDbUow))
                    Finish();
                else
                    PopBackstack();
            }
        }
        #endregion
    }
}
