/*
 * Hosts the sign-in screen. On a fresh create it reads username, password and message from the
 * starting intent and passes them to a SignInFragment. On every resume, if the user manager
 * already reports a signed-in user, it skips straight to DataLoadingActivity and finishes itself.
 * The BUNDLE_ keys name the extras that other screens use to pre-fill it, as the password change
 * flow does.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Content.PM;
using Android.Views;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Plugins.Main.Core.Users.SignIn;
using MILEZO.MOB.Plugins.Main.UI.DataLoading;
using Android.Support.V4.Content;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Main.UI.Users.SignIn
{
	[Activity(Theme = "@style/ApplicationTheme", WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait, Label = "@string/app_name", Permission = "com.lanvotia.bfn.fusion.poultry.permissions.PERMISSION")]
	[IntentFilter(new [] { "MILEZO.MOB.Plugins.Main.UI.Users.SignIn.SignInActivity" }, Categories = new [] { "android.intent.category.DEFAULT" })]
	public class SignInActivity : BaseFragmentActivity
	{
		// Public extra keys shared with callers that start this activity.
		public static readonly string BUNDLE_USERNAME = "username";
		public static readonly string BUNDLE_PASSWORD = "password";
		public static readonly string BUNDLE_MESSAGE = "message";

		protected override int ContainerResourceId
		{
			get
			{
				return Resource.Id.fragment_container;
			}
		}

		private string mUsername;
		private string mPassword;

		protected override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// These base flags are turned off before the layout is set.
			base.SupportReconnection = false;
			base.SupportReselectFarm = false;
			base.SupportNotification = false;

			this.SetContentView(Resource.Layout.activity_actionbar_view);
			// Intent extras are read only on a fresh create; after recreation the fragment manager
			// restores the existing fragment, and mUsername and mPassword stay unset.
			if (this.FindViewById(this.ContainerResourceId) != null && savedInstanceState == null)
			{
				mUsername = this.Intent.GetStringExtra(BUNDLE_USERNAME);
				mPassword = this.Intent.GetStringExtra(BUNDLE_PASSWORD);
				string message = this.Intent.GetStringExtra(BUNDLE_MESSAGE);

				SignInFragment firstFragment = SignInFragment.NewInstance(mUsername, mPassword, message);
				
				base.InitializeFragment(firstFragment, null, false);
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

		protected override void OnStart()
		{
			base.OnStart();
		}

		protected override void OnStop()
		{
			base.OnStop();
		}

		protected override void OnResume()
		{
			base.OnResume();

			MILEZOUserManager userManager = AppState.Instance.Container.GetInstance<MILEZOUserManager>();
			if (userManager.IsSignIn)
			{
				// Forwards the username and password taken from the intent; finishing removes
				// sign-in so back does not return to it.
				Intent intent = new Intent(this, typeof(DataLoadingActivity));
				intent.PutExtra(DataLoadingActivity.BUNDLE_USERNAME, mUsername);
				intent.PutExtra(DataLoadingActivity.BUNDLE_PASSWORD, mPassword);
				StartActivity(intent);
				this.Finish();
			}
		}

		protected override void OnPause()
		{
			base.OnPause();
		}

		protected override void UpdateUiConnectionState()
		{
			RunOnUiThread(() =>
				{
					if (IsResumed)
					{
						// While resumed, the status bar always gets primary_dark, whatever the
						// connection state.
						SetStatusBarColor(ContextCompat.GetColor(this, Resource.Color.primary_dark));
					}
				});
		}
	}
}
