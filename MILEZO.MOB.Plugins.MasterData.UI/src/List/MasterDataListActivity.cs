/*
 * Hosts the master data list in a portrait activity with an action bar layout. OnCreate sets the
 * layout and, on a fresh start, places a new MasterDataListFragment into the container through
 * InitializeFragment. When the activity is recreated it adds nothing and keeps the fragment the
 * framework restored. The save and destroy overrides only call the base class.
 */
using System.Collections.Generic;

using Android.App;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI;
using Android.Content;
using Android.Graphics;

namespace MILEZO.MOB.Plugins.MasterData.UI.List
{
    [Activity(
        Theme = "@style/ApplicationTheme",
        Label = "@string/app_name",
        WindowSoftInputMode = SoftInput.AdjustPan,
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class MasterDataListActivity : MultiFragmentActivity
    {
        protected override int ContainerResourceId => Resource.Id.fragment_container;

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            // The fragment is placed only if the layout really has the container view; without it
            // the activity shows the bare layout with no list.
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    // Activity recreated, reconnect to restored fragments
                    return;
                }
                MasterDataListFragment fragment =
                    MasterDataListFragment.NewInstance();
                InitializeFragment(fragment, null);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
