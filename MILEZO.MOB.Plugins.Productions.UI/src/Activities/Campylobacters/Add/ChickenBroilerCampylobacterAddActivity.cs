/*
 * Portrait-locked activity that gives its add-screen base class a chicken broiler Campylobacter
 * add fragment, built for the location id passed to GetAddFragment.
 */
using Android.App;
using Android.Content.PM;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Campylobacters.Add
{
    [Activity(
        Theme = "@style/ApplicationTheme",
        Label = "@string/app_name",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class ChickenBroilerCampylobacterAddActivity : BaseAddActivity
    {
        protected override BaseFragment GetAddFragment(string locationId)
        {
            return ChickenBroilerCampylobacterAddFragment.NewInstance(locationId);
        }
    }
}
