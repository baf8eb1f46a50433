/*
 * Hosts the About screen as a portrait-locked activity that inflates the shared action-bar layout
 * and places an AboutFragment into its fragment container.
 */
using Android.App;
using Android.OS;
using Android.Content.PM;
using Android.Views;
using MILEZO.MOB.UI;
using MILEZO.MOB.Plugins.Main.Core;
using MILEZO.MOB.Core;

namespace MILEZO.MOB.Plugins.Main.UI.About
{
  [Activity(
    Theme = "@style/ApplicationTheme",
    Label = "@string/app_name",
    ScreenOrientation = ScreenOrientation.Portrait,
    WindowSoftInputMode = SoftInput.AdjustResize)]
  public class AboutActivity : MultiFragmentActivity
  {
    protected override int ContainerResourceId => Resource.Id.fragment_container;

    protected override void OnSaveInstanceState(Bundle outState)
    {
      base.OnSaveInstanceState(outState);
    }

    protected override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);

      SupportReselectFarm = false;

      SetContentView(Resource.Layout.activity_actionbar_view);

      // Fragment setup is skipped when the inflated layout has no container view.
      if (FindViewById(ContainerResourceId) != null)
      {
        // A new fragment is added only on a fresh start, because after recreation the framework
        // restores the fragment it already had and adding another would stack a duplicate.
        if (savedInstanceState == null)
        {
          AboutFragment frag = new AboutFragment();

          InitializeFragment(frag);
        }
      }
    }

    protected override void OnDestroy()
    {
      base.OnDestroy();
    }
  }
}
