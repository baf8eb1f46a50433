namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions
{
    using Android.App;

    /// <summary>
    /// The <see cref="FeedConsumptionActivity"/>
    /// </summary>
    [ActivityAttribute(Theme = "@style/ApplicationTheme", Label = "@string/app_name")]
    public class FeedConsumptionActivity : DailyInputActivity
    {
    }
}
