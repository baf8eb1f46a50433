/*
 * Portrait-locked activity for adding a turkey broiler treatment, supplying BaseAddActivity with a
 * turkey broiler fragment for the chosen location id.
 */
using Android.App;
using Android.Content.PM;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Add
{
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class TurkeyBroilerTreatmentAddActivity : BaseAddActivity
    {
        protected override BaseFragment GetAddFragment(string locationId)
        {
            return TurkeyBroilerTreatmentAddFragment.NewInstance(locationId);
        }
    }
}
