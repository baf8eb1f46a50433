/*
 * Registers the commercial layer move-in add screen as a portrait Android activity; the base
 * activity gets its content from GetAddFragment, which builds the matching fragment.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Add
{
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LayerCommercialMoveInAddActivity : BaseAddActivity
    {
        protected override BaseFragment GetAddFragment(string locationId)
        {
            return LayerCommercialMoveInAddFragment.NewInstance(locationId);
        }
    }
}
