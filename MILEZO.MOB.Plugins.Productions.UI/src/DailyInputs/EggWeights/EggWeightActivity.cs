/*
 * Declares an Android activity with no members of its own, so all of its behaviour comes from
 * DailyInputActivity; the attribute sets only its label and theme.
 */
namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggWeights
{
    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;
    using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights;
    using MILEZO.MOB.UI;

    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme")]
    public class EggWeightActivity : DailyInputActivity
    {
    }
}
