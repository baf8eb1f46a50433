/*
 * Hosts the silo edit screen. On first creation it reads the silo id from the launching intent and
 * adds a SiloEditFragment under the tag "SiloEdit". On recreation it only restores the id from the
 * saved bundle and leaves the fragment to the fragment manager. Closing the editor hands the
 * fragment's intent back to the caller as Result.Ok and finishes, and a location dialog change is
 * forwarded to the fragment found by that same tag.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using MOB.Common.Util;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Setup.Silos;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Silos.Edit
{
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class SiloEditActivity : BaseFragmentActivity, ISettingSiloEditListener, SiloLocationDialog.ISiloLocationDialogListener
    {
        /// <summary>
        /// Intent extra key for the silo id; SiloListFragment sets it when it opens this screen for
        /// a row.
        /// </summary>
        public static readonly string BUNDLE_SILO_ID = "siloid";
       
        private string mSiloId;
        
        #region Base Class Properties

        protected override int ContainerResourceId
        {
            get { return Resource.Id.fragment_container; }
        }

        #endregion
             
        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // The "mSiloId" key must match the one read back in OnCreate.
            outState.PutString("mSiloId", mSiloId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.SetContentView(Resource.Layout.activity_actionbar_view);

            // Nothing is set up when the inflated layout lacks the fragment container.
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    mSiloId = savedInstanceState.GetString("mSiloId");
                }
                else
                {
                    mSiloId = Intent.GetStringExtra(BUNDLE_SILO_ID);

                    // The fragment gets the id from the intent, with null as its second argument.
                    SiloEditFragment fragment = SiloEditFragment.NewInstance(mSiloId, null);
                    InitializeFragment(fragment, "SiloEdit", true);
                }
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        #region ISettingSiloEditListener

        public void OnSiloEditClosed(object sender, Intent intent)
        {
            SetResult(Result.Ok, intent);
            this.Finish();
        }

        #endregion

        #region SiloLocationDialog.ISiloLocationDialogListener
        public void SiloLocationChanged(int position, CrudObjData<SiloLocation> siloLocations)
        {
            // The tag must match the one given to InitializeFragment in OnCreate.
            var fragment = SupportFragmentManager.FindFragmentByTag("SiloEdit") as SiloEditFragment;
            fragment.SetSiloLocationChanged(position, siloLocations);
        }
        #endregion
    }
}
