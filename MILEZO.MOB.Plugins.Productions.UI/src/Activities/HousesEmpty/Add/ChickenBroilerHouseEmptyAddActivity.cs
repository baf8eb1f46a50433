/*
 * Android activity, locked to portrait, that hosts the chicken broiler house-empty add screen by
 * supplying its fragment for the location id it is given.
 */
using Android.App;
using Android.Content.PM;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.HousesEmpty.Add
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ChickenBroilerHouseEmptyAddActivity : BaseAddActivity
    {
        protected override BaseFragment GetAddFragment(string locationId)
        {
            return ChickenBroilerHouseEmptyAddFragment.NewInstance(locationId);
        }
    }
}
