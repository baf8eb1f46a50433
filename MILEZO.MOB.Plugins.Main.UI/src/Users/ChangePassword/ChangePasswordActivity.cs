/*
 * Hosts the three-step password change flow: an old-password screen, a new-password screen and a
 * success screen, each a fragment that calls back into this activity through its listener
 * interface. The old-password step hands over the email and old password, and this activity pushes
 * the new-password fragment built from that password. A successful change pushes the status
 * fragment. Both input steps report loading through callbacks into mIsLoading, which blocks the
 * home button while a request runs. Leaving the status screen, by Done or by home, clears the task
 * and reopens sign-in with the stored email.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Content.PM;
using MILEZO.MOB.Plugins.Main.Core.Users.ChangePassword;
using MILEZO.MOB.UI;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Plugins.Main.UI.Users.SignIn;
using MILEZO.MOB.Plugins.Main.UI.Welcome;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.Shared.Core.Validator;
using MOB.Common.Data;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.Text;
using Android.Graphics;

namespace MILEZO.MOB.Plugins.Main.UI.Users.ChangePassword
{
	[Activity(Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize, Label="@string/app_name")]			
	public class ChangePasswordActivity : MultiFragmentActivity, ChangePasswordOldPasswordFragment.IChangePasswordOldPassword, ChangePasswordNewPasswordFragment.IChangePassword, ChangePasswordStatusFragment.IChangePasswordStatus
	{
		// =========================================================================
		// Protected
		// =========================================================================
		protected override int ContainerResourceId
		{
			get
			{
				return Resource.Id.fragment_container;
			}
		}

		// =========================================================================
		// Private
		// =========================================================================
		private string mEmail;
		/// <summary>
		/// Set only by the two input fragments' loading callbacks; while true, HandleOnHomeClicked
		/// swallows the home press.
		/// </summary>
		private bool mIsLoading = false;

		// =========================================================================
		// Public Override Method
		// =========================================================================
		protected override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			// The email is kept across recreation because HandleScreenTransition needs it after
			// the flow ends.
			outState.PutString("mEmail", mEmail);
			outState.PutBoolean("mIsLoading", mIsLoading);
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Create your application here
			this.SetContentView(Resource.Layout.activity_actionbar_view);
			// The flow is only set up when the inflated layout contains the fragment container.
			if (this.FindViewById(this.ContainerResourceId) != null)
			{
				// However, if we're being restored from a previous state, then we don't need to do anything and should return 
				// or else we could end up with overlapping fragments.
				if (savedInstanceState != null)
				{
					// We need restore any important data
					mEmail = savedInstanceState.GetString("mEmail");
					// The saved loading flag is not read back, so loading starts cleared here
					// after recreation.
					mIsLoading = false;
					return;
				}

				// Create an instance of the fragment
				ChangePasswordOldPasswordFragment firstFragment = new ChangePasswordOldPasswordFragment();

				// Add the first fragment
				base.InitializeFragment(firstFragment, null, false);
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

		protected override bool HandleOnHomeClicked()
		{
			// A running request in either input step makes home do nothing, and returning true
			// skips the base handler.
			if (mIsLoading == true)
			{
				return true;
			}

			Android.Support.V4.App.Fragment fragment = GetLastNotNullFragment();
			// On the success screen home does not go back to the input steps; it leaves the flow
			// the same way Done does.
			if (fragment != null && fragment is ChangePasswordStatusFragment)
			{
				HandleScreenTransition(mEmail);
				return true;
			}

			return base.HandleOnHomeClicked();
		}

		// =========================================================================
		// Helper Method
		// =========================================================================
		private void HandleScreenTransition(string email)
		{
			// Open Welcome Screen
			Intent intentMain = new Intent(this, typeof(WelcomeActivity));
			// ClearTask with NewTask empties the current task, this activity included, so Welcome
			// becomes the root and the sign-in activity started next sits on top of it.
			intentMain.AddFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
			StartActivity(intentMain);

			// Open Sign In Screen
			Intent intent = new Intent(this, typeof(SignInActivity));
			// The email captured at the old-password step pre-fills sign-in, together with the
			// ChangePassword_LoginInfo message.
			intent.PutExtra(SignInActivity.BUNDLE_USERNAME, email);
			intent.PutExtra(SignInActivity.BUNDLE_PASSWORD, string.Empty);
			intent.PutExtra(SignInActivity.BUNDLE_MESSAGE, MainStrings.ChangePassword_LoginInfo);
			StartActivity(intent);
		}

		// =========================================================================
		// ChangePasswordNewPasswordFragment.IChangePassword implementation
		// =========================================================================
		public void ChangePasswordNewPasswordIsLoading(bool isLoading)
		{
			mIsLoading = isLoading;
		}

		// =========================================================================
		// ChangePasswordOldPasswordFragment.IChangePasswordOldPassword implementation
		// =========================================================================
		public void OldPasswordInput(string email, string oldPassword)
		{
			// Stored here because the new-password fragment is given only the old password, while
			// the email is needed after the change to pre-fill sign-in.
			mEmail = email;
			// Added to the back stack, so back from the new-password step returns to the
			// old-password step.
			AddToBackStack(ChangePasswordNewPasswordFragment.NewInstance(oldPassword), null);
		}

		public void ChangePasswordOldPasswordIsLoading(bool isLoading)
		{
			mIsLoading = isLoading;
		}

		// =========================================================================
		// ChangePasswordStatusFragment.IChangePasswordStatus implementation
		// =========================================================================
		public void PasswordChanged()
		{
			// Home on this screen is intercepted by HandleOnHomeClicked, so it never returns to
			// the new-password step.
			AddToBackStack(ChangePasswordStatusFragment.NewInstance(), null);
		}

		public void DoneClick()
		{
			// Transition screen
			HandleScreenTransition(mEmail);
		}
	}
}
