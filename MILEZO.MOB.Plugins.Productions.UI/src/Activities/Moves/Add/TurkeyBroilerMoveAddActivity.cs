/*
 * Hosts the turkey broiler move add screen in portrait and creates the turkey broiler fragment for
 * the given location.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Moves;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Moves.Add
{
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class TurkeyBroilerMoveAddActivity : BaseAddActivity
    {
        /// <summary>
        /// The base activity supplies the location id, and the fragment stores it in its arguments.
        /// </summary>
        protected override BaseFragment GetAddFragment(string locationId)
        {
            return TurkeyBroilerMoveAddFragment.NewInstance(locationId);
        }
    }
}
