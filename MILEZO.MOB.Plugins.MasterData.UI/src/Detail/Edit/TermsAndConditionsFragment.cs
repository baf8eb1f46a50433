/*
 * Shows an HTML document from the app's assets in a WebView under a given action-bar title. The
 * title, the asset path and a fallback path come from the NewInstance arguments on first creation
 * and from saved state after recreation. OnCreate must therefore run before OnCreateView reads the
 * paths. If the primary asset fails to open or read, the exception is logged and the fallback
 * asset is shown instead. A failure while loading the fallback is not caught.
 */
using System;
using System.IO;
using Android.OS;
using Android.Views;
using Android.Webkit;
using MILEZO.MOB.UI;
using MOB.Common.Util;

namespace MILEZO.MOB.Plugins.MasterData.UI.Detail.Edit
{
    public class TermsAndConditionsFragment : ActionBarFragment
    {
        public static readonly string BUNDLE_TITLE = "title";
        public static readonly string BUNDLE_PATH = "path";
		public static readonly string BUNDLE_DEFAULT_PATH = "defaultpath";

        private string mDefaultPath;
		private string mPath;

        /// <summary>
        /// The values travel in the Arguments bundle because the framework recreates fragments
        /// through the parameterless constructor.
        /// </summary>
        public static TermsAndConditionsFragment NewInstance(string title, string path, string defaultPath)
        {
            var fragment = new TermsAndConditionsFragment();
            var bundle = new Bundle();
            bundle.PutString(BUNDLE_TITLE, title);
            bundle.PutString(BUNDLE_PATH, path);
			bundle.PutString(BUNDLE_DEFAULT_PATH, defaultPath);
            fragment.Arguments = bundle;
            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // The title is taken from ActionBarTitle rather than the arguments, so it reflects the
            // value currently set.
            outState.PutString(BUNDLE_TITLE, ActionBarTitle);
            outState.PutString(BUNDLE_PATH, mPath);
            outState.PutString(BUNDLE_DEFAULT_PATH, mDefaultPath);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (savedInstanceState != null)
            {
                this.ActionBarTitle = savedInstanceState.GetString(BUNDLE_TITLE);
                mPath = savedInstanceState.GetString(BUNDLE_PATH);
                mDefaultPath = savedInstanceState.GetString(BUNDLE_DEFAULT_PATH);
            }
            else
            {
                this.ActionBarTitle = Arguments.GetString(BUNDLE_TITLE);
                mPath = Arguments.GetString(BUNDLE_PATH);
				mDefaultPath = Arguments.GetString(BUNDLE_DEFAULT_PATH);
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View v = inflater.Inflate(Resource.Layout.fragment_termandcondition, null);

            WebView webview = (WebView)v.FindViewById(Resource.Id.termandcondition_webview);

            var assets = this.Activity.Assets;
            string text = null;
            try
            {
                // assets.Open resolves mPath relative to the app's assets folder, and a missing
                // file throws.
                using (var sr = new StreamReader(assets.Open(mPath)))
                {
                    text = sr.ReadToEnd();
                }
            }
            catch (Exception exception)
            {
                // Any exception from the primary asset leads to the fallback path, and exceptions
                // thrown while reading the fallback propagate out of OnCreateView.
                D.LogW(exception.ToString());
                using (var sr = new StreamReader(assets.Open(mDefaultPath)))
                {
                    text = sr.ReadToEnd();
                }
            }


            webview.Settings.DefaultTextEncodingName = "utf-8";
            // With a null base URL, the WebView resolves relative links in the HTML against
            // about:blank, so they do not reach the assets folder.
            webview.LoadDataWithBaseURL(null, text, "text/html", "utf-8", null);

            return v;
        }
    }
}
