/*
 * This portrait-only Android activity hosts the turkey broiler vaccination add screen by giving
 * the base add activity its fragment.
 */
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Add
{
    using Android.App;
    using Android.Content.PM;

    [Activity(Theme = "@style/ApplicationTheme",
            Label = "@string/app_name",
            ScreenOrientation = ScreenOrientation.Portrait
            )]
    public class TurkeyBroilerVaccinationAddActivity : BaseAddActivity
    {
        protected override MILEZO.MOB.UI.BaseFragment GetAddFragment(string locationId)
        {
            // The location id is passed unchanged to the fragment factory.
            return TurkeyBroilerVaccinationAddFragment.NewInstance(locationId);
        }
    }
}
