/*
 * Registers an activity with the app label and theme, taking all its behaviour from
 * DailyInputActivity.
 */
using Android.App;
using Android.Content.PM;

using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Humidities
{
	[Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme")]
	public class HumidityActivity : DailyInputActivity
	{
	}
}
