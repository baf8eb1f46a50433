/*
 * First step of the password change: the user types the current password, which the
 * ChangePasswordController checks on each edit. Next makes no controller call; it hands the
 * signed-in user's email and that password to the host through IChangePasswordOldPassword, and the
 * host then opens the new-password step. On each resume the controller is asked whether there are
 * pending changes. If there are, an alert is shown and Next stays disabled. Event handlers live
 * between OnResume and OnPause, and UI updates run on the UI thread only while the fragment is
 * resumed.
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
	public class ChangePasswordOldPasswordFragment : ActionBarFragment
	{
		// =========================================================================
		// Inner Interface
		// =========================================================================
		public interface IChangePasswordOldPassword
		{
			/// <summary>
			/// In this fragment the loading flag changes only when saved state is restored in
			/// OnCreate.
			/// </summary>
			void ChangePasswordOldPasswordIsLoading(bool isLoading);
			void OldPasswordInput(string email, string oldPassword);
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
				// Only a real change updates the UI and notifies the host.
				if (mIsLoading != value)
				{
					mIsLoading = value;
					UpdateUiIsLoading();
					if (mListener != null)
					{
						mListener.ChangePasswordOldPasswordIsLoading(value);
					}
				}
			}
		}

		// =========================================================================
		// Private Variables
		// =========================================================================
		private MILEZOProgressBar mProgressBar;
		private MILEZOPasswordText mTxtOldPassword;
		private View mVwPasswordStatus;
		private MilezoButton mBtnNext;
		private string mOldPassword;
		private string mEmail;
		/// <summary>
		/// Refreshed from the controller on each resume; while true, Next stays disabled whatever
		/// the field holds.
		/// </summary>
		private bool mHasPendingChanges = false;

		private ChangePasswordController mController;
		private IChangePasswordOldPassword mListener;

		private bool mIsLoading = false;

		// =========================================================================
		// Protected
		// =========================================================================
		protected void UpdateUiOldPasswordErrorMessage(string errorMessage)
		{
			RunOnUiThread(() =>
				{
					if (IsResumed)
					{
						// A null or empty message means the check passed, giving the success
						// colour and a valid field; any message gives the error colour and an
						// invalid field.
						bool isSuccess = string.IsNullOrEmpty(errorMessage);
						if (isSuccess)
						{
							mVwPasswordStatus.SetBackgroundResource(Resource.Color.cell_status_success);
						}
						else
						{
							mVwPasswordStatus.SetBackgroundResource(Resource.Color.cell_status_error);
						}
						mTxtOldPassword.SetValid(isSuccess);
					}
				});
		}

		protected void UpdateUiIsLoading()
		{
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
							// Ending loading enables Next here; UpdateUiButtonState, called after
							// this in OnResume, then applies validity and pending changes.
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
						// Next needs a valid field and no pending changes; the loading flag is not
						// part of this test.
						mBtnNext.Enabled = mTxtOldPassword.IsValid && !mHasPendingChanges;
					}
				});
		}

		// =========================================================================
		// Public Override Method
		// =========================================================================
		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			outState.PutString("mOldPassword", mOldPassword);
			outState.PutString("mEmail", mEmail);
			outState.PutBoolean("IsLoading", IsLoading);
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Create your fragment here
			if (savedInstanceState != null)
			{
				mOldPassword = savedInstanceState.GetString("mOldPassword");
				mEmail = savedInstanceState.GetString("mEmail");
				// OnAttach runs before OnCreate, so the listener is already set and a saved true
				// value is reported to the host; the UI part is skipped because the fragment is
				// not yet resumed.
				IsLoading = savedInstanceState.GetBoolean("IsLoading");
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
			mListener = context as IChangePasswordOldPassword;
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
			View view = inflater.Inflate(Resource.Layout.fragment_changepassword_current, null);

			// Find UI references
			this.mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.changepassword_current_progressbar);

			TextView lblTitle = view.FindViewById<TextView>(Resource.Id.changepassword_current_lbl_title);
			lblTitle.Text = MainStrings.ChangePassword_InputCurrentPassword;

			MILEZOUserManager userManager = AppState.Instance.Container.GetInstance<MILEZOUserManager>();
			TextView lblSubtitle = view.FindViewById<TextView>(Resource.Id.changepassword_current_lbl_subtitle);
			User user = userManager.GetCurrentUser();
			// mEmail is set from the current user each time the view is built, replacing any value
			// restored in OnCreate; with no current user it becomes empty.
			lblSubtitle.Text = mEmail = user != null ? user.Email : string.Empty;

			this.mTxtOldPassword = view.FindViewById<MILEZOPasswordText>(Resource.Id.changepassword_current_txt_password);
			this.mTxtOldPassword.Hint = MainStrings.ChangePassword_OldPassword;

			this.mVwPasswordStatus = view.FindViewById<View>(Resource.Id.changepassword_current_vw_status);
			
			this.mBtnNext = view.FindViewById<MilezoButton>(Resource.Id.changepassword_current_btn_next);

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

			mBtnNext.Click += BtnNext_Click;

			mTxtOldPassword.TextChanged += HandleOnOldPasswordTextChanged;
			mTxtOldPassword.FocusChanged += HandleOnOldPasswordFocusChanged;

			// Checked on each resume: Next is enabled again after the pending changes clear, and
			// the alert shows on every resume while they remain.
			if (mController.HasPendingChanges() == true)
			{
				// User have pending changes; not allowing to change password
				mHasPendingChanges = true;
				CreateAndShowAlert(Strings.App_Info, MainStrings.ChangePassword_HavePendingChanges_Message, Strings.App_OK);
			}
			else
			{
				// User don't have pending changes; allowing to change password
				mHasPendingChanges = false;
			}
				
			// Colours the strip directly from the field's current validity, without going through
			// UpdateUiOldPasswordErrorMessage.
			if (mTxtOldPassword.IsValid)
			{
				mVwPasswordStatus.SetBackgroundResource(Resource.Color.cell_status_success);
			}
			else
			{
				mVwPasswordStatus.SetBackgroundResource(Resource.Color.cell_status_error);
			}

			UpdateUiIsLoading();
			UpdateUiButtonState();
		}

		public override void OnPause()
		{
			base.OnPause();

			mBtnNext.Click -= BtnNext_Click;

			mTxtOldPassword.TextChanged -= HandleOnOldPasswordTextChanged;
			mTxtOldPassword.FocusChanged -= HandleOnOldPasswordFocusChanged;

			base.HideSoftKeyboard(this.View);
		}

		// =========================================================================
		// UI Event Handlers
		// =========================================================================
		private void BtnNext_Click(object sender, EventArgs e)
		{
			if (mListener != null)
			{
				// Passes the values captured by the handlers; the host keeps the email and builds
				// the next step from the password.
				mListener.OldPasswordInput(mEmail, mOldPassword);
			}
		}

		private void HandleOnOldPasswordFocusChanged(object sender, Android.Views.View.FocusChangeEventArgs e)
		{
			// Handle UI event when Password box gets focus with edited text
			if (e.HasFocus && mTxtOldPassword.IsTextDirty)
			{
				// Re-validates the current text when focus returns to an edited field.
				ValidatePassword(mTxtOldPassword.Text);
			}
		}

		private void HandleOnOldPasswordTextChanged(object sender, Android.Text.TextChangedEventArgs e)
		{
			// Handle UI event when Password box return something to us
			mOldPassword = e.Text.ToString();
			ValidatePassword(mOldPassword);
		}

		private void ValidatePassword(string password)
		{
			// A failed result supplies its ErrData message to the error state. UpdateUiButtonState
			// is posted after that update, so the field's SetValid is applied before the button
			// reads IsValid.
			MilezoEventArgs error = mController.ValidatePasswordIsEmpty(password);
			UpdateUiOldPasswordErrorMessage(error.IsSuccess ? string.Empty : error.ErrData.Message);
			UpdateUiButtonState();
		}
	}
}
