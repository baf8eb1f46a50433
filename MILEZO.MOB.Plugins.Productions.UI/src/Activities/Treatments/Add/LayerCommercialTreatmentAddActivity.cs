/*
 * Portrait-locked Android activity that lets the base add activity create the layer-commercial add
 * fragment for a given location id.
 */
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Treatments;
using MILEZO.MOB.UI;
using Android.App;
using Android.Content.PM;
using MILEZO.MOB.Core;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Treatments;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Add {
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LayerCommercialTreatmentAddActivity : BaseAddActivity {
        /// <summary>
        /// The base activity supplies the location id, and the fragment receives it through its
        /// arguments.
        /// </summary>
        protected override BaseFragment GetAddFragment(string locationId) {
            return LayerCommercialTreatmentAddFragment.NewInstance(locationId);
        }
    }
}
