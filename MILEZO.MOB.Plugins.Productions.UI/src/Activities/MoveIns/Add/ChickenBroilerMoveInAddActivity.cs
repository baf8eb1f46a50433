/*
 * Registers the chicken broiler move-in add screen as a portrait Android activity; the inherited
 * base activity gets its content from GetAddFragment, which builds the matching fragment for a
 * location id.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Add;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Add
{
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ChickenBroilerMoveInAddActivity : BaseAddActivity
    {
        protected override BaseFragment GetAddFragment(string locationId)
        {
            return ChickenBroilerMoveInAddFragment.NewInstance(locationId);
        }
    }
}
