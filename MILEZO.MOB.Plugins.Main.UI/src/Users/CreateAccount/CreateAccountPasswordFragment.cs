/*
 * Second step of account sign-up: collects a password for the organization name and e-mail passed
 * in as fragment arguments, scores its strength on each edit, and submits all three through
 * CreateAccountController. The score drives the field's valid flag, a colored status strip and the
 * strength bar, and the Next button follows that valid flag. IsLoading disables Next, shows the
 * progress bar and is reported to a host implementing ICreateAccountPassword, which also learns
 * when the account is created. Handlers are attached in OnResume and removed in OnPause, and
 * pending controller requests are cancelled on pause and on stop.
 */
using System;
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using TextView = MILEZO.MOB.UI.Widget.TextView;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data.Users;
using MOB.Common.Data;
using MILEZO.MOB.Plugins.Main.Core.Users.CreateAccount;
using MILEZO.Shared.Core;
using Android.Support.V7.Widget;
using SimpleInjector;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Error;
using MILEZO.Shared.Core.Error;
using Android.Text.Style;
using MOB.Common.Util;
using MILEZO.MOB.UI.Helper;
using MILEZO.MOB.Plugins.Main.UI.Policy;
using Java.Lang;
using MILEZO.MOB.Plugins.Main.Core.Users;
using MILEZO.Shared.Core.Validator;

namespace MILEZO.MOB.Plugins.Main.UI.Users.CreateAccount
{
	public class CreateAccountPasswordFragment : ActionBarFragment
	{
		/// <summary>
		/// Implemented by the host activity; OnAttach picks it up by casting the context, so a host
		/// without it gets no callbacks.
		/// </summary>
		public interface ICreateAccountPassword
		{
			void CreateAccountPasswordIsLoading(bool isLoading);
			void AccountCreated();
		}

		#region Private Members

		private MILEZOProgressBar mProgressBar;

		private MILEZOPasswordText mTxtPassword;
		private PasswordStrengthBar mPasswordStrengthBar;

		private View mVwPasswordStatus;

		private MilezoButton mBtnNext;

		private string mOrgName;
		private string mUsername;
		private string mPassword;

		private CreateAccountController mController;

		private ICreateAccountPassword mListener;
		private MILEZOUserManager mUserManager;
		private Plugins.Main.Core.Error.MainErrorHelper mErrorHelper;

		private bool mIsLoading;

		#endregion

		#region ActionBarFragment implementation

		public override string ActionBarTitle
		{
			get
			{
				return MainStrings.CreateAccount_Title;
			}
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Only a real change refreshes the loading UI and notifies the listener, so setting the
		/// same value twice sends one notification.
		/// </summary>
		public bool IsLoading
		{
			get
			{
				return mIsLoading;
			}
			set
			{
				if (mIsLoading != value)
				{
					mIsLoading = value;

					UpdateUiIsLoading();

					if(mListener != null)
						mListener.CreateAccountPasswordIsLoading(value);
				}
			}
		}

		#endregion

		#region UI Update Methods

		protected void UpdateUiIsLoading()
		{
			// The IsResumed guard skips view updates while the fragment is paused; OnResume calls
			// this again to catch up.
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					if (IsLoading)
					{
						mBtnNext.Enabled = false;
						mProgressBar.Visibility = ViewStates.Visible;
					}
					else 
					{
						mBtnNext.Enabled = true;
						mProgressBar.Visibility = ViewStates.Gone;
					}
				}
			});
		}

		protected void UpdateUiPasswordState(PasswordScore score)
		{
			RunOnUiThread(() =>
			{
				if(IsResumed)
				{
					// Any score at or above Weak counts as acceptable; lower scores keep the
					// field invalid and the Next button disabled.
					if (score >= PasswordScore.Weak)
					{
						mTxtPassword.SetValid(true);
						mVwPasswordStatus.SetBackgroundResource(Resource.Color.cell_status_success);
					}
					else 
					{
						mTxtPassword.SetValid(false);
						mVwPasswordStatus.SetBackgroundResource(Resource.Color.cell_status_error);
					}

					// The strength bar receives every score, acceptable or not.
					mPasswordStrengthBar.SetPasswordScore(score);
				}
			});
		}

		/// <summary>
		/// Reads the valid flag that UpdateUiPasswordState last set on the password field.
		/// </summary>
		protected void UpdateUiButtonState()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					mBtnNext.Enabled = mTxtPassword.IsValid;
				}
			});
		}

		#endregion

		#region Lifecycle Methods

		/// <summary>
		/// Only the organization name and e-mail go into the arguments; on a fresh start OnCreate's
		/// read of the password key from them yields null.
		/// </summary>
		public static CreateAccountPasswordFragment NewInstance(string orgName, string username)
		{
			var fragment = new CreateAccountPasswordFragment();
			var bundle = new Bundle();
			bundle.PutString("orgname", orgName);
			bundle.PutString("username", username);
			fragment.Arguments = bundle;
			return fragment;
		}

		/// <summary>
		/// The typed password and loading flag are saved with the two names so a recreated fragment
		/// restores the same text.
		/// </summary>
		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			outState.PutString("orgname", mOrgName);
			outState.PutString("username", mUsername);
			outState.PutString("password", mPassword);
			outState.PutBoolean("IsLoading", IsLoading);
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Both come from the app-wide container; Initialize here is paired with Uninitialize
			// in OnDestroy.
			mUserManager = AppState.Instance.Container.GetInstance<MILEZOUserManager>();
			mController = AppState.Instance.Container.GetInstance<CreateAccountController>();
			mController.Initialize();

			mErrorHelper = new MainErrorHelper();

			if(savedInstanceState != null)
			{
				mOrgName = savedInstanceState.GetString("orgname");
				mUsername = savedInstanceState.GetString("username");
				mPassword = savedInstanceState.GetString("password");

				// Restoring through the property notifies the listener when the saved flag was
				// true; the view refresh is skipped because the fragment is not resumed yet.
				IsLoading = savedInstanceState.GetBoolean("IsLoading");
			}
			else
			{
				mOrgName = Arguments.GetString("orgname");
				mUsername = Arguments.GetString("username");
				mPassword = Arguments.GetString("password");
			}
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
			mController.Uninitialize();
		}

		public override void OnAttach(Context context)
		{
			base.OnAttach(context);

			// Null when the host lacks the interface; each callback site checks for null.
			mListener = context as ICreateAccountPassword;
		}

		public override void OnDetach()
		{
			base.OnDetach();

			mListener = null;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.fragment_createaccount_password, null);

			mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.createaccount_password_progressbar);

			var lblTitle = view.FindViewById<TextView>(Resource.Id.createaccount_password_lbl_title);
			lblTitle.Text = MainStrings.CreateAccount_Password_ProvidePassword;

			var lblUserName = view.FindViewById<TextView>(Resource.Id.createaccount_password_lbl_subtitle);
			lblUserName.Text = mUsername;

			mTxtPassword = view.FindViewById<MILEZOPasswordText>(Resource.Id.createaccount_password_txt_password);
			mTxtPassword.Hint = MainStrings.CreateAccount_Password;
			mTxtPassword.SetContentDescription("createaccount_password_txt_password");

			mVwPasswordStatus = view.FindViewById<View>(Resource.Id.createaccount_password_txt_status);
			// The strip starts in the error color until the first validation.
			mVwPasswordStatus.SetBackgroundResource(Resource.Color.cell_status_error);

			mPasswordStrengthBar = view.FindViewById<PasswordStrengthBar>(Resource.Id.createaccount_password_passwordstrengthbar);

			mBtnNext = view.FindViewById<MilezoButton>(Resource.Id.createaccount_password_btn_next);

			return view;
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();
		}

		public override void OnStart()
		{
			base.OnStart();
		}

		public override void OnStop()
		{
			base.OnStop();
			// Requests are cancelled here as well as in OnPause, so none outlives a stop.
			mController.CancelAllRequests();
		}

		public override void OnResume()
		{
			base.OnResume();

			// An already signed-in user skips this screen: the host is told at once and no
			// handlers are attached, so the removals in OnPause have nothing to undo.
			if(mUserManager.IsSignIn)
			{
				OnAccountCreated();
				return;
			}

			mController.ConnectionStateChanged += Controller_ConnectionStateChanged;
			mTxtPassword.TextChanged += HandleOnPasswordTextChanged;
			mTxtPassword.FocusChanged += HandleOnPasswordFocusChanged;
			mBtnNext.Click += HandleOnNextButtonClicked;

			// TextChanged is already attached, so setting the restored password revalidates it and
			// redraws the strength UI.
			mTxtPassword.Text = mPassword;

			// Reapplies state that the IsResumed guards skipped while paused.
			UpdateUiIsLoading();
			UpdateUiButtonState();
		}

		public override void OnPause()
		{
			base.OnPause();

			mController.ConnectionStateChanged -= Controller_ConnectionStateChanged;
			mTxtPassword.TextChanged -= HandleOnPasswordTextChanged;
			mTxtPassword.FocusChanged -= HandleOnPasswordFocusChanged;
			mBtnNext.Click -= HandleOnNextButtonClicked;
			mController.CancelAllRequests();

			HideSoftKeyboard(View);
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// IsLoading is cleared here only on an error result; after Success or Started it stays set
		/// until a connection-state change clears it.
		/// </summary>
		async void HandleOnNextButtonClicked(object sender, EventArgs e)
		{
			IsLoading = true;

			// The field is read at click time and stored, so the saved state holds the submitted
			// password.
			mPassword = mTxtPassword.Text;
			AddUserData registrationData = new AddUserData();
			registrationData.OrganizationName = mOrgName;
			registrationData.Email = mUsername;
			registrationData.Password = mPassword;

			var eventArgs = await mController.CreateAccount(registrationData);
			HandleCreateAccount(eventArgs);
		}

		private void HandleCreateAccount(MilezoEventArgs e)
		{
			switch (e.State)
			{
				case ResultState.Started:
				case ResultState.Success:
					break;
				case ResultState.Error:
					HandleCreateAccountError(e.ErrData);

					IsLoading = false;
					break;
			}
		}

		private void HandleCreateAccountError(global::MOB.Common.Error.MobErrorData errorData)
		{
			// The helper splits the error code into platform, plugin and error parts; the branch
			// below tests all three.
			var platform = mErrorHelper.GetPlatformType(errorData.Code);
			var plugin = mErrorHelper.GetPlugin(errorData.Code);
			var error = mErrorHelper.GetError(errorData.Code);

			// This one error code (plugin 2, error 0 on the mobile platform) is treated as the
			// account being created, and it leads on to the next step instead of showing an alert.
			if (platform == PlatformType.Mobile && plugin == 2 && error == 0)
			{
				OnAccountCreated();
			}
			else
			{
				CreateAndShowAlert(Strings.App_Error_Title, errorData.Message, Strings.App_OK, null);
			}
		}

		/// <summary>
		/// Regaining focus after edits reruns the strength check on the current text.
		/// </summary>
		void HandleOnPasswordFocusChanged(object sender, View.FocusChangeEventArgs e)
		{
			if (e.HasFocus && mTxtPassword.IsTextDirty)
			{
				ValidateClientPasswordInput(mTxtPassword.Text);
			}
		}

		void HandleOnPasswordTextChanged(object sender, TextChangedEventArgs e)
		{
			// Each edit updates the saved password and reruns the strength check.
			mPassword = e.Text.ToString();
			ValidateClientPasswordInput(mPassword);
		}

		private void Controller_ConnectionStateChanged(object sender, StateChangedEventArgs e)
		{
			// Losing or restarting the connection also ends the flow as if the account were
			// created; Initialize and ConnectedOnline leave the screen unchanged.
			switch (e.NewState.Name)
			{
				case ConnectionStateType.Initialize:
					break;
				case ConnectionStateType.PreDataLoadingIdle:
				case ConnectionStateType.Idle:
				case ConnectionStateType.Connecting:
					IsLoading = false;
					OnAccountCreated();
					break;
				case ConnectionStateType.ConnectedOnline:
					break;
				case ConnectionStateType.Disconnecting:
					IsLoading = false;
					OnAccountCreated();
					break;
			}
		}

		private void ValidateClientPasswordInput(string password)
		{
			// The controller answers synchronously, with the score in Data.
			var eventArgs = mController.ValidateClientPasswordInput(password);
			UpdateUiPasswordState(eventArgs.Data);
			UpdateUiButtonState();
		}

		/// <summary>
		/// Completion is left entirely to the host; the fragment does not navigate itself.
		/// </summary>
		protected void OnAccountCreated()
		{
			if (mListener != null)
				mListener.AccountCreated();
		}

		#endregion
	}
}
