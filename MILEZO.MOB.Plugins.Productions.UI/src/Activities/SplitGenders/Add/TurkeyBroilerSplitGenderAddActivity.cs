/*
 * Hosts the turkey broiler split-gender add fragment, passing it the location id from the base
 * activity.
 */
using MILEZO.MOB.UI;
using Android.Content.PM;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.SplitGenders.Add
{
    [Android.App.Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class TurkeyBroilerSplitGenderAddActivity : BaseAddActivity
    {
        /// <summary>
        /// Each call builds a new fragment, and NewInstance puts the location id into its
        /// arguments.
        /// </summary>
        protected override BaseFragment GetAddFragment(string locationId)
        {
            return TurkeyBroilerSplitGenderAddFragment.NewInstance(locationId);
        }
    }
}
