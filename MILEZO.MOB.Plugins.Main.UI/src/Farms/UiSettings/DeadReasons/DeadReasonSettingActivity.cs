/*
 * Hosts the dead-reason settings screen in a portrait activity. It inflates the action-bar layout
 * and, on first creation only, places a new DeadReasonSettingFragment in the fragment container.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Main.UI.Farms.UiSettings.DeadReasons
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class DeadReasonSettingActivity : BaseFragmentActivity
    {

        /// <summary>
        /// The base class receives the container id through this property.
        /// </summary>
        protected override int ContainerResourceId
        {
            get { return Resource.Id.fragment_container; }
        }

        #region 定義

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        #endregion

        #region 画面イベント

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_actionbar_view);
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    // On re-creation the fragment manager restores the earlier fragment, so adding
                    // another one here would stack a duplicate over it.
                    return;
                }

                BaseFragment fragment = DeadReasonSettingFragment.NewInstance();

                InitializeFragment(fragment, null);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        #endregion

    }
}
