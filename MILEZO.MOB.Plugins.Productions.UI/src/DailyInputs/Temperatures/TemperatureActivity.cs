/*
 * Android activity for temperature daily input; every behaviour comes from DailyInputActivity.
 */
using Android.App;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Temperatures
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name")]
    public class TemperatureActivity : DailyInputActivity
    { }
}
