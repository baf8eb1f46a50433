/*
 * Second step of the password change: the user types a new password, which is scored on every edit
 * and on focus, and Next sends the old and new passwords to the ChangePasswordController. The old
 * password arrives in the fragment arguments from NewInstance and is kept in saved state along
 * with the new one. A score of Strong or above marks the field valid. The Next button follows that
 * validity and the IsLoading flag, which is mirrored to the host activity through IChangePassword.
 * Handlers are attached in OnResume and removed in OnPause, and UI updates run on the UI thread
 * only while the fragment is resumed. A success result calls PasswordChanged on the host.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using MOB.Common.Data;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Users;
using Fragment = Android.Support.V4.App.Fragment;
using TextView = MILEZO.MOB.UI.Widget.TextView;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Users.ChangePassword;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using Android.Text.Style;
using Android.Net;
using Android.Graphics;
using MILEZO.Shared.Core.Validator;

namespace MILEZO.MOB.Plugins.Main.UI.Users.ChangePassword
{
	public class ChangePasswordNewPasswordFragment : ActionBarFragment
	{
		// =========================================================================
		// Inner Interface
		// =========================================================================
		public interface IChangePassword
		{
			/// <summary>
			/// Called on each change of IsLoading, so the host can block navigation while a request
			/// runs.
			/// </summary>
			void ChangePasswordNewPasswordIsLoading(bool isLoading);
			/// <summary>
			/// Called only after the controller reports a Success state.
			/// </summary>
			void PasswordChanged();
		}

		// =========================================================================
		// Public Properties
		// =========================================================================
		public override string ActionBarTitle
		{
			get 
			{
				return MainStrings.ChangePassword_Title;	
			}
		}

		public bool IsLoading
		{
			get
			{
				return mIsLoading;
			}
			set
			{
				// Only a real change updates the UI and notifies the host, so setting the same
				// value twice has no effect.
				if (mIsLoading != value)
				{
					mIsLoading = value;
					UpdateUiIsLoading();
					// The listener is null when the host does not implement IChangePassword,
					// because OnAttach uses an as cast.
					if (mListener != null)
					{
						mListener.ChangePasswordNewPasswordIsLoading(value);
					}
				}
			}
		}

		// =========================================================================
		// Private Variables
		// =========================================================================
		private MILEZOProgressBar mProgressBar;
		private MILEZOPasswordText mTxtNewPassword;
		private PasswordStrengthBar mPasswordStrengthBar;
		private View mVwPasswordStatus;
		private MilezoButton mBtnNext;
		/// <summary>
		/// Comes from the arguments on a fresh create and from saved state after recreation.
		/// </summary>
		private string mOldPassword;
		/// <summary>
		/// Updated on every text change; Next sends this value, not the field text read at click
		/// time.
		/// </summary>
		private string mNewPassword;

		private ChangePasswordController mController;
		private IChangePassword mListener;

		private bool mIsLoading = false;

		// =========================================================================
		// Protected
		// =========================================================================
		protected void UpdateUiPasswordState(PasswordScore score)
		{
			// Posted to the UI thread and skipped unless the fragment is resumed, so calls made
			// while paused leave the views untouched.
			RunOnUiThread(() =>
				{
					if (IsResumed)
					{
						// A score at or above Strong counts as acceptable. The strength bar still
						// shows the exact score either way.
						if (score >= Shared.Core.Validator.PasswordScore.Strong)
						{
							mTxtNewPassword.SetValid(true);
							mVwPasswordStatus.SetBackgroundResource(Resource.Color.cell_status_success);
						}
						else
						{
							mTxtNewPassword.SetValid(false);
							mVwPasswordStatus.SetBackgroundResource(Resource.Color.cell_status_error);
						}

						// Update Password Strength Bar
						mPasswordStrengthBar.SetPasswordScore(score);
					}
				});
		}

		protected void UpdateUiIsLoading()
		{
			RunOnUiThread(() =>
				{
					if (IsResumed)
					{
						// While loading, Next is disabled and the progress bar shown; when loading
						// ends Next is re-enabled here, and OnResume follows this with
						// UpdateUiButtonState so that validity is applied as well.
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

		protected void UpdateUiButtonState()
		{
			RunOnUiThread(() =>
				{
					if (IsResumed)
					{
						// The button stays disabled during loading and otherwise follows the
						// validity of the text.
						mBtnNext.Enabled = !IsLoading && mTxtNewPassword.IsValid;
					}
				});
		}

		// =========================================================================
		// Public Method
		// =========================================================================
		public static ChangePasswordNewPasswordFragment NewInstance(string oldPassword)
		{
			ChangePasswordNewPasswordFragment fragment = new ChangePasswordNewPasswordFragment();
			Bundle args = new Bundle();
			// The old password travels in the arguments bundle, which OnCreate reads on a fresh
			// create.
			args.PutString("mOldPassword", oldPassword);
			fragment.Arguments = args;
			return fragment;
		}

		// =========================================================================
		// Public Override Method
		// =========================================================================
		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			outState.PutString("mOldPassword", mOldPassword);
			outState.PutString("mNewPassword", mNewPassword);
			// OnCreate does not read this key back.
			outState.PutBoolean("IsLoading", IsLoading);
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Create your fragment here
			if (savedInstanceState != null)
			{
				mOldPassword = savedInstanceState.GetString("mOldPassword");
				mNewPassword = savedInstanceState.GetString("mNewPassword");
				// A request does not survive recreation, so loading starts cleared.
				IsLoading = false;
			}
			else
			{
				// A fresh fragment must have been built by NewInstance; otherwise Arguments is
				// null and this call throws.
				mOldPassword = Arguments.GetString("mOldPassword");
			}

			// Init ChangePasswordController
			mController = AppState.Instance.Container.GetInstance<ChangePasswordController>();
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
		}

		// =========================================================================
		// Android Page Navigation Logic
		// =========================================================================
		public override void OnAttach(Context context)
		{
			base.OnAttach(context);

			// Keep the container activity as listener when it implements
			// the callback interface.
			mListener = context as IChangePassword;
		}

		public override void OnDetach()
		{
			base.OnDetach();
		}

		// =========================================================================
		// Android Fragment View UI Life Cycle
		// =========================================================================
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// Defines the xml file for the fragment
			View view = inflater.Inflate(Resource.Layout.fragment_changepassword_new, null);

			// Find UI references
			this.mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.changepassword_new_progressbar);

			TextView lblTitle = view.FindViewById<TextView>(Resource.Id.changepassword_new_lbl_title);
			lblTitle.Text = MainStrings.ChangePassword_InputNewPassword;

			MILEZOUserManager userManager = AppState.Instance.Container.GetInstance<MILEZOUserManager>();
			TextView lblSubtitle = view.FindViewById<TextView>(Resource.Id.changepassword_new_lbl_subtitle);
			User user = userManager.GetCurrentUser();
			// The subtitle shows the current user's email, or stays empty when no user is current.
			lblSubtitle.Text = user != null ? user.Email : string.Empty;

			this.mTxtNewPassword = view.FindViewById<MILEZOPasswordText>(Resource.Id.changepassword_new_txt_password);
			this.mTxtNewPassword.Hint = MainStrings.ChangePassword_NewPassword;

			this.mVwPasswordStatus = view.FindViewById<View>(Resource.Id.changepassword_new_vw_status);
			// The status strip starts in the error colour until the first validation runs.
			this.mVwPasswordStatus.SetBackgroundResource(Resource.Color.cell_status_error);

			this.mPasswordStrengthBar = view.FindViewById<PasswordStrengthBar>(Resource.Id.changepassword_new_passwordstrengthbar);

			this.mBtnNext = view.FindViewById<MilezoButton>(Resource.Id.changepassword_new_btn_next);

			return view;
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();
		}

		// Activity life cycle might be restore user interaction from here
		// Whenever users open app again it will call OnStart() then OnResume()
		public override void OnStart()
		{
			base.OnStart();
		}

		public override void OnStop()
		{
			base.OnStop();
			// Pending controller requests are cancelled once the fragment stops.
			mController.CancelAllRequests();
		}

		public override void OnResume()
		{
			base.OnResume();

			// Subscribing in OnResume and unsubscribing in OnPause gives one subscription per
			// resumed period; a subscription without its matching removal would fire the handler
			// twice.
			mBtnNext.Click += HandleOnNextButtonClicked;

			mTxtNewPassword.TextChanged += HandleOnPasswordTextChanged;
			mTxtNewPassword.FocusChanged += HandleOnPasswordFocusChanged;

			// Brings the button and progress bar in line with the current loading flag and field
			// validity.
			UpdateUiIsLoading();
			UpdateUiButtonState();
		}

		public override void OnPause()
		{
			base.OnPause();

			mBtnNext.Click -= HandleOnNextButtonClicked;

			mTxtNewPassword.TextChanged -= HandleOnPasswordTextChanged;
			mTxtNewPassword.FocusChanged -= HandleOnPasswordFocusChanged;

			base.HideSoftKeyboard(this.View);
		}

		// =========================================================================
		// UI Event Handlers
		// =========================================================================
		private async void HandleOnNextButtonClicked(object sender, EventArgs e)
		{
			// IsLoading is set before the await, so Next is disabled and the host blocks home for
			// the whole request; it is cleared once the result has been handled.
			IsLoading = true;

			MilezoEventArgs eventArgs = await mController.ChangePassword(mOldPassword, mNewPassword);
			HandleChangePassword(eventArgs);

			IsLoading = false;
		}

		private void HandleChangePassword(MilezoEventArgs e)
		{
			// Only Success and Error are acted on; any other state just ends loading with no
			// message.
			switch (e.State)
			{
				case ResultState.Success:
					OnPasswordChanged();
					break;
				case ResultState.Error:
					// The alert text comes from the result's ErrData.
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
					break;
			}
		}

		private void HandleOnPasswordFocusChanged(object sender, Android.Views.View.FocusChangeEventArgs e)
		{
			// Handle UI event when Password box gets focus with edited text
			if (e.HasFocus && mTxtNewPassword.IsTextDirty)
			{
				// Re-validates the current text when focus returns to an edited field, so the
				// strip and button update without a new keystroke.
				ValidatePassword(mTxtNewPassword.Text);
			}
		}

		private void HandleOnPasswordTextChanged(object sender, Android.Text.TextChangedEventArgs e)
		{
			// Handle UI event when Password box return something to us
			mNewPassword = e.Text.ToString();
			ValidatePassword(mNewPassword);
		}

		private void ValidatePassword(string password)
		{
			// The result's Data holds the PasswordScore. UpdateUiPasswordState is posted before
			// UpdateUiButtonState, so SetValid has already marked the field when the button reads
			// IsValid.
			MilezoEventArgs<PasswordScore> error = mController.ValidatePassword(password);
			UpdateUiPasswordState(error.Data);
			UpdateUiButtonState();
		}

		// =========================================================================
		// Listeners Logic
		// =========================================================================
		protected void OnPasswordChanged()
		{
			// The host is null when the context does not implement IChangePassword, and the
			// success is then dropped.
			if (mListener != null)
			{
				mListener.PasswordChanged();
			}
		}
	}
}
