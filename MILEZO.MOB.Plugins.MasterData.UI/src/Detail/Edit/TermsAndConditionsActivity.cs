/*
 * Hosts a portrait-only screen that shows the terms and conditions as an HTML page chosen by the
 * current locale. On first creation it sets the action-bar layout and, if the fragment container
 * exists, starts a TermsAndConditionsFragment with a localized path and an en-US fallback path.
 */
using Android.App;
using Android.Content;
using Android.OS;

using MILEZO.MOB.UI;

using MILEZO.MOB.Data.Helper;

using MILEZO.MOB.Plugins.MasterData.Core.Resources;

namespace MILEZO.MOB.Plugins.MasterData.UI.Detail.Edit
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class TermsAndConditionsActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Tells the base activity which view holds the fragment; OnCreate also uses it to check
        /// that the layout contains that view.
        /// </summary>
        protected override int ContainerResourceId
        {
            get { return Resource.Id.fragment_container; }
        }


        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            //  Do not check is reconnection
            this.SupportReconnection = false;
            this.SupportReselectFarm = false;

            //  Title, Back, Navigation button
            SetContentView(Resource.Layout.activity_actionbar_view);
                        
            //  Declare and check
            if (FindViewById(ContainerResourceId) != null && savedInstanceState == null)
            {
                //-----------------------------
                //Prepare for navigate to new view
                string locale = LocaleHelper.CurrentLocale;
                string title = MasterDataStrings.TermAndCondition;
                // For locale "fr-FR" this yields "Policy/Terms/term_fr-FR.html"; defaultUrl is
                // passed alongside it as the en-US fallback page.
                string mobUrl = @"Policy/Terms/term_" + locale + ".html";
                string defaultUrl = @"Policy/Terms/term_en-US.html";

                //--------------------
                //Handle term of condition is switched
                var fragment = TermsAndConditionsFragment.NewInstance(title, mobUrl, defaultUrl);
                InitializeFragment(fragment, null);
            }
        }
    }
}
