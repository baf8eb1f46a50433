/*
 * Opens a policy page chosen by an integer type passed in the launching intent, either privacy or
 * terms. Each type maps to a title, a locale-specific asset path and an English fallback path,
 * which are handed to a PolicyFragment. The type is written to the saved state so it survives
 * recreation, but the fragment is only built on a fresh start.
 */
using System;
using Android.App;
using Android.Support.V4.Widget;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Widget;
using Android.Content.PM;
using Android.Content;
using Android.Views;

using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.UI.About;
using MILEZO.MOB.UI;

using Exception = System.Exception;

using Android.Webkit;

namespace MILEZO.MOB.Plugins.Main.UI.Policy
{
  [Activity(
    Theme = "@style/ApplicationTheme",
    Label = "@string/app_name",
    ScreenOrientation = ScreenOrientation.Portrait)]
  public class PolicyActivity : BaseFragmentActivity
  {
    /// <summary>
    /// The intent extra and saved-state key that carries the page type.
    /// </summary>
    public static readonly string BUNDLE_TYPE = "type";

    public static readonly int TYPE_UNKNOWN = -1;
    public static readonly int TYPE_PRIVACY = 0;
    public static readonly int TYPE_TERMS = 1;

    private int mType;

    protected override int ContainerResourceId => Resource.Id.fragment_container;

    protected override void OnSaveInstanceState(Bundle outState)
    {
      base.OnSaveInstanceState(outState);
      outState.PutInt(BUNDLE_TYPE, mType);
    }

    protected override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);

      SupportReconnection = false;
      SupportReselectFarm = false;

      SetContentView(Resource.Layout.activity_actionbar_view);

      if (FindViewById(ContainerResourceId) != null)
      {
        if (savedInstanceState != null)
        {
          mType = savedInstanceState.GetInt(BUNDLE_TYPE, TYPE_PRIVACY);
        }
        else
        {
          // A missing extra defaults to TYPE_PRIVACY. Any value other than 0 or 1 leaves the title
          // and both paths as empty strings, and the fragment is still created with them.
          mType = Intent.GetIntExtra(BUNDLE_TYPE, TYPE_PRIVACY);

          string cur = LocaleHelper.CurrentLocale;

          string title = string.Empty;
          string path = string.Empty;
          string defpath = string.Empty;
          if (mType == TYPE_PRIVACY)
          {
            title = MainStrings.Policy_Privacy;
            // Built from the app type and the current locale; for locale fr-FR this becomes
            // Policy/Privacy/<app type>/privacy_fr-FR.html. The fixed English file is used when
            // that asset cannot be read.
            path = "Policy/Privacy/" + MILEZO.MOB.Common.AppConstants.APP_TYPE.ToString() + "/privacy_" + cur + ".html";
            defpath = "Policy/Privacy/MILEZOPoultry/privacy_en-US.html";
          }
          else if (mType == TYPE_TERMS)
          {
            title = MainStrings.Policy_Terms;
            // Terms vary by locale only, for example Policy/Terms/term_de-DE.html, with
            // term_en-US.html as the fallback.
            path = "Policy/Terms/term_" + cur + ".html";
            defpath = "Policy/Terms/term_en-US.html";
          }

          PolicyFragment frag = PolicyFragment.NewInstance(title, path, defpath);

          InitializeFragment(frag);
        }
      }
    }
  }
}
