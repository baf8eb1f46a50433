/*
 * Hosts the pest control edit screen in a portrait activity by placing a PestControlEditFragment
 * into the layout's fragment container. On a fresh start the record id comes from the launching
 * intent and is handed to the fragment. On recreation only the id is restored from saved state,
 * and no new fragment is created.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;

using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.PestControls
{
    /// <summary>
    /// Activity that hosts the fragment for editing a pest control entry
    /// </summary>
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class PestControlEditActivity : BaseFragmentActivity
    {
        #region Variables

        /// <summary>
        /// Intent extra key under which callers pass the id of the record to edit.
        /// </summary>
        public static readonly string BUNDLE_HOUSELOG_ID = "pestcontrolid";

        string mId;

        #endregion

        #region Properties

        protected override int ContainerResourceId
        {
            get { return Resource.Id.fragment_container; }
        }

        #endregion

        #region Methods

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutString("mId", mId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    mId = savedInstanceState.GetString("mId");
                    // Returning here keeps a second fragment from being added over the one
                    // restored with the activity.
                    return;
                }

                mId = Intent.GetStringExtra(BUNDLE_HOUSELOG_ID);

                var fragment = PestControlEditFragment.NewInstance(mId);
                InitializeFragment(fragment, null, false);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        #endregion
    }
}
