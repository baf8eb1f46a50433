/*
 * Portrait edit screen for turkey broiler litter quality. The base edit activity passes in the id,
 * and this class only builds the matching turkey broiler edit fragment.
 */
using Android.App;
using Android.Content.PM;
using MILEZO.MOB.UI;


namespace MILEZO.MOB.Plugins.Productions.UI.Activities.LitterQualities.Edit
{
	[Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
	public class TurkeyBroilerLitterQualityEditActivity : BaseEditActivity
    {
		protected override BaseFragment GetEditFragment(string id)
        {
            return TurkeyBroilerLitterQualityEditFragment.NewInstance(id);
        }
    }
}
