/*
 * Declares an Android activity with the app theme and label that adds nothing to what it inherits
 * from DailyInputActivity.
 */
using Android.App;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggCounts {
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name")]
    public class EggCountActivity : DailyInputActivity {
        
    }
}
