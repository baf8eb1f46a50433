/*
 * Hosts the screen for adding a new hardware issue. On first creation it reads the farm id from
 * the BUNDLE_FARM_ID intent extra and places a HardwareIssueNewFragment built from that id into
 * the fragment container; on recreation it only restores the farm id.
 */
using System.Text;

using Android.App;
using Android.Content.PM;
using Android.OS;

using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity
{
    [Activity( Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait )]
    public class HardwareIssueNewActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Intent extra key under which callers pass the farm id.
        /// </summary>
        public static readonly string BUNDLE_FARM_ID = "farmid";
        private string mFarmId;

        protected override int ContainerResourceId => Resource.Id.fragment_container;
        
        protected override void OnSaveInstanceState( Bundle outState )
        {
            base.OnSaveInstanceState( outState );

            outState.PutString( "mFarmId", mFarmId );
        }

        protected override void OnCreate( Bundle savedInstanceState )
        {
            base.OnCreate( savedInstanceState );

            this.SetContentView( Resource.Layout.activity_actionbar_view );

            // Does nothing further unless the inflated layout contains the fragment container.
            if(FindViewById( ContainerResourceId ) != null)
            {
                if(savedInstanceState != null)
                {
                    // On recreation only the id is restored; no new fragment is created here.
                    mFarmId = savedInstanceState.GetString( "mFarmId" );
                }
                else
                {
                    mFarmId = Intent.GetStringExtra( BUNDLE_FARM_ID );

                    var fragment = HardwareIssueNewFragment.NewInstance( mFarmId );

                    InitializeFragment( fragment, null, true );
                }
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
