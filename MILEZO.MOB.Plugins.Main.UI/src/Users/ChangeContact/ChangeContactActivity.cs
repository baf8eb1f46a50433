/*
 * Hosts the contact-editing screen in portrait with a layout that contains a fragment container.
 * It adds a new ChangeContactFragment to that container only on a fresh start.
 */
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.UI;
using Android.OS;
using Android.App;
using Android.Content.PM;
using Android.Views;

namespace MILEZO.MOB.Plugins.Main.UI.Users.ChangeContact
{
	[Activity(
		Label = "@string/app_name",
		Theme = "@style/ApplicationTheme",
        ScreenOrientation = ScreenOrientation.Portrait)]
	public class ChangeContactActivity : BaseFragmentActivity
	{
        /// <summary>
        /// The base activity places fragments in this view, and OnCreate checks that the inflated
        /// layout has it.
        /// </summary>
        protected override int ContainerResourceId
        {
            get { return Resource.Id.fragment_container; }
        }

        protected override void OnSaveInstanceState(Bundle outState)
		{
            base.OnSaveInstanceState(outState);
		}
					
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);                

            // Set Layout
            SetContentView(Resource.Layout.activity_actionbar_view);

            if (FindViewById(ContainerResourceId) != null)
            {	
                // if we are going to a saved state activity then return the unsaved state activity
				if (savedInstanceState != null)
				{
					// A non-null bundle means the system is rebuilding the activity and restores
					// the earlier fragment itself, so adding one here would stack a second copy.
					return;
				}

				var frag = ChangeContactFragment.NewInstance();
                InitializeFragment(frag, null, false);
            }
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}
	}
}
