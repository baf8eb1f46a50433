/*
 * Declares two portrait activities, one for ducks and one for turkeys, that each open the add form
 * by passing the location id to their species' fragment factory.
 */
using Android.App;
using Android.Content.PM;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.LitterQualities.Add
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class DuckBroilerLitterQualityAddActivity : BaseAddActivity
    {
        /// <summary>
        /// The base activity supplies the location id; this override only picks the duck fragment
        /// that receives it.
        /// </summary>
        protected override BaseFragment GetAddFragment(string locationId)
        {
            return DuckBroilerLitterQualityAddFragment.NewInstance(locationId);
        }
    }

    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class TurkeyBroilerLitterQualityAddActivity : BaseAddActivity
    {
        protected override BaseFragment GetAddFragment(string locationId)
        {
            return TurkeyBroilerLitterQualityAddFragment.NewInstance(locationId);
        }
    }
}
