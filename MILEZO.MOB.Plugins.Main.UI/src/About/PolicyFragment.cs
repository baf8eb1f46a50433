/*
 * Shows an HTML document from the app's bundled assets in a WebView, with a caller-supplied action
 * bar title. NewInstance puts the title, the asset path and a fallback path into the arguments
 * bundle. OnSaveInstanceState writes the same three values back under the same keys, so OnCreate
 * can read them from either bundle with identical lookups. OnCreateView reads the asset at the
 * main path and falls back to the default path if that fails.
 */
using Android.OS;
using Android.Views;
using Android.Webkit;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.UI;

using Exception = Java.Lang.Exception;
using Trace = MOB.Common.Util.D;

namespace MILEZO.MOB.Plugins.Main.UI.About
{
  public class PolicyFragment : ActionBarFragment
  {
    public static readonly string BUNDLE_TITLE = "title";
    public static readonly string BUNDLE_PATH = "path";
    public static readonly string BUNDLE_DEFAULT_PATH = "defaultpath";

    private string mDefaultPath;
    private string mPath;
    private string mActionBarTitle;

    public override string ActionBarTitle => mActionBarTitle;

    public static PolicyFragment NewInstance(string title, string path, string defaultPath)
    {
      PolicyFragment frag = new PolicyFragment();
      Bundle b = new Bundle();

      b.PutString(BUNDLE_TITLE, title);
      b.PutString(BUNDLE_PATH, path);
      b.PutString(BUNDLE_DEFAULT_PATH, defaultPath);

      frag.Arguments = b;

      return frag;
    }

    public override void OnSaveInstanceState(Bundle outState)
    {
      base.OnSaveInstanceState(outState);

      outState.PutString(BUNDLE_TITLE, ActionBarTitle);
      outState.PutString(BUNDLE_PATH, mPath);
      outState.PutString(BUNDLE_DEFAULT_PATH, mDefaultPath);
    }

    public override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);

      // A saved state takes precedence over the original arguments, so the values in use before
      // recreation are kept.
      if (savedInstanceState != null)
      {
        mActionBarTitle = savedInstanceState.GetString(BUNDLE_TITLE);
        mPath = savedInstanceState.GetString(BUNDLE_PATH);
        mDefaultPath = savedInstanceState.GetString(BUNDLE_DEFAULT_PATH);
      }
      else
      {
        mActionBarTitle = Arguments.GetString(BUNDLE_TITLE);
        mPath = Arguments.GetString(BUNDLE_PATH);
        mDefaultPath = Arguments.GetString(BUNDLE_DEFAULT_PATH);
      }
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
      // The layout is inflated without a parent, so no container layout parameters are applied to
      // the root view.
      View view = inflater.Inflate(Resource.Layout.fragment_policy, null);

      WebView webview = view.FindViewById<WebView>(Resource.Id.policy_webview);
      Android.Content.Res.AssetManager assets = Activity.Assets;
      string content = null;
      // If opening or reading the main path throws, for example because no asset exists for that
      // locale, a warning is logged and the default path is read instead. An exception from the
      // default path itself is not caught here.
      try
      {
        using (System.IO.StreamReader sr = new System.IO.StreamReader(assets.Open(mPath)))
        {
          content = sr.ReadToEnd();
        }
      }
      catch (System.Exception ex)
      {
        Trace.LogW(ex.ToString());
        using (System.IO.StreamReader sr = new System.IO.StreamReader(assets.Open(mDefaultPath)))
        {
          content = sr.ReadToEnd();
        }
      }

      webview.Settings.DefaultTextEncodingName = "utf-8";
      // With a null base URL and a null history URL, the HTML string is loaded directly as
      // text/html in utf-8.
      webview.LoadDataWithBaseURL(null, content, "text/html", "utf-8", null);

      return view;
    }
  }
}
