/*
 * Portrait activity that hosts the cleaning edit fragment in its container, taking the cleaning id
 * from the intent extra stored under BUNDLE_HOUSELOG_ID. The id is kept in the saved state across
 * recreation. When restoring, it adds no fragment, because the framework brings back the one that
 * was already there.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Util;
namespace MILEZO.MOB.Plugins.Houses.UI.Activities.Cleanings
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class CleaningEditActivity : MILEZO.MOB.UI.BaseFragmentActivity
    {
        #region Public properties
        protected override int ContainerResourceId { get { return Resource.Id.fragment_container; } }
        /// <summary>
        /// Callers must put the cleaning id under this extra key.
        /// </summary>
        public static readonly string BUNDLE_HOUSELOG_ID = "cleaningid";
        #endregion
        #region Private properties
        private string mId;
        #endregion

        #region Lifecycle

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutString("mId", mId);
        }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_actionbar_view);

            // Nothing is set up when the inflated layout has no fragment container.
            if ((FindViewById(ContainerResourceId) != null))
            {
                //Restore
                if (savedInstanceState != null)
                {
                    mId = savedInstanceState.GetString("mId");
                    // On restore the framework re-creates the existing fragment, so returning here
                    // avoids adding a duplicate.
                    return;
                }

                mId = Intent.GetStringExtra(BUNDLE_HOUSELOG_ID);

                // The fragment receives the id from the intent, which may be null if the extra was
                // not supplied.
                var f = CleaningEditFragment.NewInstance(mId);
                InitializeFragment(f, null, false);
            }
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        #endregion
    }
}
