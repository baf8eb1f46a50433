/*
 * Water-consumption screen activity that adds only its theme and label attributes to
 * DailyInputActivity.
 */
using Android.App;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions
{
	[Activity(Theme = "@style/ApplicationTheme",
		Label = "@string/app_name")]
	public class WaterConsumptionActivity : DailyInputActivity
	{
		public WaterConsumptionActivity()
		{
		}
	}
}
