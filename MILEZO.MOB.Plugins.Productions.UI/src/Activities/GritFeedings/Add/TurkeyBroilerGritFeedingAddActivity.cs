/*
 * Portrait activity for adding a turkey broiler grit feeding. GetAddFragment returns the turkey
 * broiler add fragment, which carries the given location id in its arguments.
 */
using Android.App;
using Android.Content.PM;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.GritFeedings.Add
{
    using MILEZO.MOB.Data.Model;
    using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.GritFeedings;
    using MILEZO.MOB.Plugins.Productions.Core.Activities.GritFeedings;
    using Common;

    [Activity(Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait, Label = "@string/app_name")]
    public class TurkeyBroilerGritFeedingAddActivity : BaseAddActivity
    {
        protected override BaseFragment GetAddFragment(string locationId)
        {
            return TurkeyBroilerGritFeedingAddFragment.NewInstance(locationId);
        }
    }
}
