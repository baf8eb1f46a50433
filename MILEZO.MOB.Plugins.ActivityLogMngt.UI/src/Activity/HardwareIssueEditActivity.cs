/*
 * Hosts the hardware-issue editing screen. It reads the issue id from the launching intent and
 * places a HardwareIssueEditFragment for that id into the container that ContainerResourceId
 * names. On a fresh start it creates the fragment. On recreation it only reads mId back from the
 * saved state and creates no new fragment.
 */
using MILEZO.MOB.Data.Farms.Activities.HardwareIssues;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.HardwareIssues;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Widget;
using MOB.Common;
using MOB.Common.Data;
using MOB.Common.Error;
using System.Text;

using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Support.V7.Widget;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity
{
    [Android.App.Activity(
        Theme = "@style/ApplicationTheme",
        Label = "@string/app_name",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class HardwareIssueEditActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Intent extra key that callers use to pass the id of the hardware issue to edit.
        /// </summary>
        public static readonly string BUNDLE_FARMLOG_ID = "hardwareissueid";

        private string mId;

        /// <summary>
        /// Tells the base activity which view holds the fragment, and OnCreate checks for it.
        /// </summary>
        protected override int ContainerResourceId
        {
            get { return Resource.Id.fragment_container; }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutString("mId", mId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.SetContentView(Resource.Layout.activity_actionbar_view);

            // If the inflated layout has no such container, no id is read and no fragment is
            // created.
            if (this.FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    mId = savedInstanceState.GetString("mId");
                }
                else
                {
                    mId = this.Intent.GetStringExtra(BUNDLE_FARMLOG_ID);
                    var fragment = HardwareIssueEditFragment.NewInstance(mId);
                    this.InitializeFragment(fragment);
                }
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
