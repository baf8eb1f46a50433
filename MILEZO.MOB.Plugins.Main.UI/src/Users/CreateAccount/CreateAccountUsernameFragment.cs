/*
 * First step of account sign-up: collects an organization name and an e-mail address, checks the
 * e-mail on each edit, and on Next asks CreateAccountController to validate the address before
 * handing it to the host. A host implementing ICreateAccountUsername is told of loading changes
 * and of a validated address, and can read OrgName and Username from the fragment it receives.
 * Only the e-mail field is validated; the organization name is read from its field on Next and on
 * pause. Handlers are attached in OnResume and removed in OnPause, the terms and privacy links are
 * set up on each resume, and pending requests are cancelled on stop.
 */
using System;
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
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
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Main.UI.Users.CreateAccount
{
	public class CreateAccountUsernameFragment : ActionBarFragment, ClickSpan.IOnClickListener
	{
		/// <summary>
		/// Callbacks pass the fragment itself, so the host can read OrgName along with the
		/// username.
		/// </summary>
		public interface ICreateAccountUsername
		{
			void CreateAccountUsernameIsLoading(CreateAccountUsernameFragment fragment, bool isLoading);
			void AccountValidated(CreateAccountUsernameFragment fragment, string username);
		}

		/// <summary>
		/// Tags given to Clickify and matched in Click to choose which policy page opens.
		/// </summary>
		const string TERMS_OF_USE = "TermsOfUse";
		const string PRIVACY_POLICY = "PrivacyPolicy";

		#region Private Members

		private MILEZOProgressBar mProgressBar;

		private MILEZOEditText mTxtOrgName;
		private View mVwOrgNameStatus;
		private LinearLayout mLytOrgName;

		private MILEZOEditText mTxtUsername;
		private View mVwUsernameStatus;
		private LinearLayout mLytUsername;

		private LinearLayout mLytError;
		private TextView mTxtError;

		private MilezoButton mBtnNext;

		private TextView mTxtTermsAndCondition;

		private string mOrgName;
		private string mUsername;
		/// <summary>
		/// Last client-side validation message, empty when the e-mail passed; saved across
		/// recreation.
		/// </summary>
		private string mError;

		private CreateAccountController mController;

		private ICreateAccountUsername mListener;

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

		public string OrgName
		{
			get
			{
				return mOrgName;
			}
		}

		public string Username
		{
			get
			{
				return mUsername;
			}
		}

		/// <summary>
		/// Only a real change refreshes the progress bar and notifies the listener, passing this
		/// fragment.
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

					if (mListener != null)
						mListener.CreateAccountUsernameIsLoading(this, value);
				}
			}
		}

		#endregion

		#region UI Update Methods

		protected void UpdateUiIsLoading()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					if (IsLoading)
					{
						mProgressBar.Visibility = ViewStates.Visible;
					}
					else
					{
						mProgressBar.Visibility = ViewStates.Gone;
					}
				}
			});
		}

		protected void UpdateUiUsernameErrorMessage(string errorMessage)
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					// A null or empty message counts as valid: the error row hides and the strip
					// turns success; any text shows the row with that message and the error
					// backgrounds.
					bool isValid = string.IsNullOrEmpty(errorMessage);

					if (isValid)
					{
						mTxtError.Text = errorMessage;
						mLytError.Visibility = ViewStates.Gone;
						mVwUsernameStatus.SetBackgroundResource(Resource.Color.cell_status_success);
						mLytUsername.SetBackgroundResource(Resource.Drawable.app_list_selector_white);
					}
					else
					{
						mTxtError.Text = errorMessage;
						mLytError.Visibility = ViewStates.Visible;
						mVwUsernameStatus.SetBackgroundResource(Resource.Color.cell_status_error);
						mLytUsername.SetBackgroundResource(Resource.Color.cell_background_error);
					}

					// This valid flag is what UpdateUiButtonState reads to enable Next.
					mTxtUsername.SetValid(isValid);
				}
			});
		}

		protected void UpdateUiButtonState()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					mBtnNext.Enabled = mTxtUsername.IsValid;
				}
			});
		}

		#endregion

		#region Lifecycle Methods

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			outState.PutString("orgname", mOrgName);
			outState.PutString("username", mUsername);
			outState.PutString("error", mError);
			outState.PutBoolean("IsLoading", IsLoading);
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			mController = AppState.Instance.Container.GetInstance<CreateAccountController>();

			if (savedInstanceState != null)
			{
				mOrgName = savedInstanceState.GetString("orgname");
				mUsername = savedInstanceState.GetString("username");
				mError = savedInstanceState.GetString("error");
				// Requests are cancelled in OnStop, so none is still in flight for a recreated instance.
				IsLoading = false;
			}
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
		}

		public override void OnAttach(Context context)
		{
			base.OnAttach(context);

			mListener = context as ICreateAccountUsername;
		}

		public override void OnDetach()
		{
			base.OnDetach();

			mListener = null;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.fragment_createaccount_username, null);

			mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.createaccount_username_progressbar);

			var lblTitle = view.FindViewById<TextView>(Resource.Id.createaccount_username_lbl_title);
			lblTitle.Text = MainStrings.CreateAccount_Username_Title;

			mTxtOrgName = view.FindViewById<MILEZOEditText>(Resource.Id.createaccount_username_txt_orgname);
			mTxtOrgName.SetContentDescription("createaccount_username_txt_orgname");
			mTxtOrgName.Hint = MainStrings.CreateAccount_Username_OrgName;
			// Capitalizes the first letter of each word in the organization name.
			mTxtOrgName.InputType = InputTypes.ClassText | InputTypes.TextFlagCapWords;

			mVwOrgNameStatus = view.FindViewById<View>(Resource.Id.createaccount_username_txt_orgname_status);
			mLytOrgName = view.FindViewById<LinearLayout>(Resource.Id.createaccount_username_txt_orgname_layout);

			mTxtUsername = view.FindViewById<MILEZOEditText>(Resource.Id.createaccount_username_txt_email);
			mTxtUsername.SetContentDescription("createaccount_username_txt_email");
			mTxtUsername.Hint = MainStrings.CreateAccount_Username_Email;
			mTxtUsername.InputType = InputTypes.TextVariationEmailAddress | InputTypes.ClassText;

			mVwUsernameStatus = view.FindViewById<View>(Resource.Id.createaccount_username_txt_email_status);
			mLytUsername = view.FindViewById<LinearLayout>(Resource.Id.createaccount_username_txt_email_layout);

			mLytError = view.FindViewById<LinearLayout>(Resource.Id.createaccount_username_error_layout);
			mTxtError = view.FindViewById<TextView>(Resource.Id.createaccount_username_error);

			mTxtTermsAndCondition = view.FindViewById<TextView>(Resource.Id.createaccount_username_lbl_condition);
			mTxtTermsAndCondition.LinksClickable = true;
			// If the resource format string wants more than the two arguments, string.Format
			// throws; the exception is logged and the label keeps its layout text.
			try
			{
				mTxtTermsAndCondition.Text = string.Format(MainStrings.CreateAccount_AgreeTermsLabel
					, MainStrings.CreateAccount_TermsOfUse
					, MainStrings.CreateAccount_PrivacyPolicy);
			}
			catch(System.Exception e)
			{
				D.LogW(e.ToString());
			}
				
			mBtnNext = view.FindViewById<MilezoButton>(Resource.Id.createaccount_username_btn_next);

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
			mController.CancelAllRequests();
		}

		public override void OnResume()
		{
			base.OnResume();

			// Turns the two phrases inside the label into clickable spans that call Click with
			// these tags.
			mTxtTermsAndCondition.Clickify(TERMS_OF_USE, MainStrings.CreateAccount_TermsOfUse, this);
			mTxtTermsAndCondition.Clickify(PRIVACY_POLICY, MainStrings.CreateAccount_PrivacyPolicy, this);

			mTxtUsername.TextChanged += HandleOnUsernameTextChanged;
			mTxtUsername.FocusChanged += HandleOnUsernameFocusChanged;
			mBtnNext.Click += HandleOnNextButtonClicked;

			// TextChanged on the username is already attached, so restoring its text recomputes
			// mUsername and mError; the organization field has no such handler.
			mTxtOrgName.Text = mOrgName;
			mTxtUsername.Text = mUsername;

			// The organization field never shows a status color.
			mVwOrgNameStatus.Visibility = ViewStates.Invisible;

			// Colors the strip from the field's current valid flag.
			mVwUsernameStatus.SetBackgroundResource(mTxtUsername.IsValid ? Resource.Color.cell_status_success : Resource.Color.cell_status_error);

			UpdateUiIsLoading();
			UpdateUiButtonState();
		}

		public override void OnPause()
		{
			base.OnPause();

			mTxtUsername.TextChanged -= HandleOnUsernameTextChanged;
			mTxtUsername.FocusChanged -= HandleOnUsernameFocusChanged;
			mBtnNext.Click -= HandleOnNextButtonClicked;

			// Keeps edits to the organization name across a pause, since its field has no
			// text-changed handler.
			mOrgName = mTxtOrgName.Text;

			HideSoftKeyboard(View);
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// The address sent is mUsername, the copy kept by the text-changed handler; IsLoading is
		/// cleared after the result is handled, whatever state came back.
		/// </summary>
		async void HandleOnNextButtonClicked(object sender, EventArgs e)
		{
			IsLoading = true;

			// The organization name is read here, when Next is pressed, and also when the
			// fragment pauses, so edits are kept across a resume.
			mOrgName = mTxtOrgName.Text;

			var eventArgs = await mController.ValidateEmail(mUsername);
			HandleValidateEmail(eventArgs);

			IsLoading = false;
		}

		/// <summary>
		/// Started needs no action, Success hands off to the host, and Error shows the returned
		/// message in an alert.
		/// </summary>
		private void HandleValidateEmail(MilezoEventArgs e)
		{
			switch (e.State)
			{
				case ResultState.Success:
					OnAccountValidated();
					break;
				case ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK, null);
					break;
				case ResultState.Started:
					break;
			}
		}

		void HandleOnUsernameFocusChanged(object sender, View.FocusChangeEventArgs e)
		{
			if (e.HasFocus && mTxtUsername.IsTextDirty)
			{
				ValidateClientEmailInput(mTxtUsername.Text);
			}
		}

		void HandleOnUsernameTextChanged(object sender, TextChangedEventArgs e)
		{
			mUsername = e.Text.ToString();
			ValidateClientEmailInput(mUsername);
		}

		protected void OnAccountValidated()
		{
			if (mListener != null)
				mListener.AccountValidated(this, mUsername);
		}

		/// <summary>
		/// Called by the spans set up in OnResume; a tag matching neither constant still starts
		/// PolicyActivity, just without a type extra.
		/// </summary>
		public void Click(string tag)
		{
			var intent = new Intent(Context, typeof(PolicyActivity));
			switch (tag)
			{
				case TERMS_OF_USE:
					intent.PutExtra(PolicyActivity.BUNDLE_TYPE, PolicyActivity.TYPE_TERMS);
					break;
				case PRIVACY_POLICY:
					intent.PutExtra(PolicyActivity.BUNDLE_TYPE, PolicyActivity.TYPE_PRIVACY);
					break;
			}

			StartActivity(intent);
		}

		private void ValidateClientEmailInput(string username)
		{
			var eventArgs = mController.ValidateClientEmailInput(username);
			// A failure keeps the controller's message for display and saving; success stores an
			// empty string, which UpdateUiUsernameErrorMessage treats as valid.
			mError = eventArgs.IsSuccess ? string.Empty : eventArgs.ErrData.Message;
			UpdateUiUsernameErrorMessage(mError);
			UpdateUiButtonState();
		}

		#endregion
	}
}
