/*
 * Hosts the silo-add screen by placing a SiloAddFragment, tagged "SiloAdd", into the action-bar
 * layout on a fresh start. After recreation the fragment manager restores that fragment, so none
 * is added. The fragment reports completion through OnSiloAddClosed, which hands its intent back
 * as an OK result and closes the activity. Results from the silo location dialog arrive here and
 * are forwarded to the fragment found by that same tag, so the tag used at creation and at lookup
 * must stay identical.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.UI;
using static MILEZO.MOB.Plugins.Main.UI.Setup.Silos.SiloLocationDialog;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Silos.Add
{
    [Activity(Label = "@string/app_name",
        Theme = "@style/ApplicationTheme",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class SiloAddActivity : BaseFragmentActivity, ISettingSiloAddListener, ISiloLocationDialogListener
    {
        #region BaseActivity overrides

        protected override int ContainerResourceId
        {
            get { return Resource.Id.fragment_container; }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            // Fragments are set up only when the inflated layout actually contains the container
            // view.
            if (FindViewById(ContainerResourceId) != null)
            {
                // On recreation the previous fragment is restored automatically, and adding
                // another here would stack a second copy on top of it.
                if (savedInstanceState != null)
                {
                    return;
                }

                BaseFragment firstFragment = SiloAddFragment.NewInstance(null);
                // The "SiloAdd" tag must match the lookup in SiloLocationChanged.
                InitializeFragment(firstFragment, "SiloAdd", true);
            }
        }

        #endregion BaseActivity overrides

        #region ISettingSiloAddListener implementation

        public void OnSiloAddClosed(object sender, Android.Content.Intent intent)
        {
            // The caller receives the fragment's intent unchanged, with Result.Ok.
            SetResult(Result.Ok, intent);
            Finish();
        }

        #endregion ISettingSiloAddListener implementation

        #region ISiloLocationDialogListener implementation

        public void SiloLocationChanged(int position, MILEZO.MOB.Core.ResourcesData.CrudObjData<MILEZO.MOB.Data.Silos.SiloLocations.SiloLocation> siloLocations)
        {
            SiloAddFragment fragment = SupportFragmentManager.FindFragmentByTag("SiloAdd") as SiloAddFragment;
            fragment.SetSiloLocationChanged(position, siloLocations);

        }

        #endregion ISiloLocationDialogListener implementation
    }
}
