/*
 * Hosts the turkey broiler grit feeding editor in a portrait-only activity, creating the edit
 * fragment for the given record id.
 */
using Android.App;
using Android.Content.PM;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.GritFeedings.Edit
{
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class TurkeyBroilerGritFeedingEditActivity : BaseEditActivity
    {
        protected override BaseFragment GetEditFragment(string id)
        {
            return TurkeyBroilerGritFeedingEditFragment.NewInstance(id);
        }
    }
}
