/*
 * Declares the weight screen as an Android activity with the application theme and the app name
 * label; all behaviour comes from DailyInputActivity.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Widget;

using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name")]
    public class WeightActivity : DailyInputActivity
    {
    }
}
