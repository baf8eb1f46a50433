/*
 * Opens the layer commercial vaccination add screen as a portrait activity with the app theme and
 * name. It only provides the fragment, built for the location id that the base add activity passes
 * in.
 */
using Android.App;
using MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Vaccinations;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Vaccinations;
using Android.OS;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Core.Resources;
using Android.Content;
using MILEZO.MOB.UI.Property.UI;
using Android.Content.PM;
using Android.Views;
using Android.Support.V7.Widget;
using Android.Runtime;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Error;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Model;
using Java.Util;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Add
{
    /// <summary>
    /// نمایش فعالیت های انجام شده برای پرورشگاه
    /// </summary>
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LayerCommercialVaccinationAddActivity : BaseAddActivity
    {
        /// <summary>
        /// Creating the fragment through NewInstance is what stores the location id in its
        /// Arguments. The base fragment's OnCreate reads the id from there on a fresh start.
        /// </summary>
        protected override BaseFragment GetAddFragment(string locationId)
        {
            return LayerCommercialVaccinationAddFragment.NewInstance(locationId);
        }
    }
}
