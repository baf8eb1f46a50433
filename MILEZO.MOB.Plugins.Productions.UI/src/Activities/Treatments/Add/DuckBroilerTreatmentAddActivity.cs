/*
 * Portrait-locked activity for adding a duck broiler treatment; it gives BaseAddActivity a duck
 * broiler fragment for the requested location id.
 */
using Android.App;
using Android.Content.PM;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Add
{
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class DuckBroilerTreatmentAddActivity : BaseAddActivity
    {
        protected override BaseFragment GetAddFragment(string locationId)
        {
            return DuckBroilerTreatmentAddFragment.NewInstance(locationId);
        }
    }
}
