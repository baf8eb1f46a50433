/*
 * Hosts the assessment card screen as a portrait-only activity: it inflates the action-bar layout
 * and, on a fresh start only, places a new AssessmentCardFragment into the container view.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Assessments.UI.Cards
{
	[Activity(Theme = "@style/ApplicationTheme", 
		ScreenOrientation = ScreenOrientation.Portrait, 
		Label = "@string/app_name")]
	public class AssessmentCardActivity : BaseFragmentActivity
	{
		protected override int ContainerResourceId => Resource.Id.fragment_container;

		protected override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.activity_actionbar_view);
			// Stops if the inflated layout has no container view.
			if (FindViewById(ContainerResourceId) == null) 
				return;

			// A non-null bundle means the activity is being recreated, so no new fragment is added
			// here.
			if (savedInstanceState != null)
				return;
			var fragment = AssessmentCardFragment.NewInstance();
			InitializeFragment(fragment, null);
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}
	}
}
