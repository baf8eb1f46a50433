/*
 * Registers an Android activity with the app-name label and application theme that adds nothing of
 * its own to DailyInputActivity.
 */
using Android.App;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds
{
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme")]
    public class DeadBirdActivity : DailyInputActivity
    {
        public DeadBirdActivity()
        {
        }
    }
}
