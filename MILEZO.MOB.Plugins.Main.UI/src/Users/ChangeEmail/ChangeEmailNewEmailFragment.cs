/*
 * Shows the first step of the email change: a field prefilled with the current user's email, live
 * client-side validation, and a Next button that asks the server to check the address. Each
 * keystroke stores the text in mNewEmail, runs ChangeEmailController.ValidateClientEmailInput,
 * updates the error row and recomputes whether Next is enabled. Pressing Next runs the server
 * check, and the hosting activity is told through IChangeEmailNewEmail only on Success. The UI
 * update helpers do nothing unless the fragment is resumed, so OnResume re-applies loading and
 * button state to catch up on changes made while paused.
 */
using System;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Users.ChangeEmail;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using SimpleInjector;

namespace MILEZO.MOB.Plugins.Main.UI.Users.ChangeEmail
{
    public class ChangeEmailNewEmailFragment : ActionBarFragment
    {
        ///////////////////////////////////////////////////////////////////////
        #region Interface
        ///////////////////////////////////////////////////////////////////////

        public interface IChangeEmailNewEmail
        {
            void ChangeEmailNewEmailIsLoading(bool isLoading);
            void NewEmailInput(string email);
        }

        #endregion



        ///////////////////////////////////////////////////////////////////////
        #region Properties
        ///////////////////////////////////////////////////////////////////////

        public override string ActionBarTitle => MainStrings.ChangeEmail_Title;

        /// <summary>
        /// Writes only on a real change; each change refreshes the progress bar and Next button and
        /// tells the activity, which uses the flag to block the home button.
        /// </summary>
        public bool IsLoading
        {
            get => mIsLoading;
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiIsLoading();

                    if (mListener != null)
                        mListener.ChangeEmailNewEmailIsLoading(value);
                }
            }
        }

        #endregion



        ///////////////////////////////////////////////////////////////////////
        #region Variables
        ///////////////////////////////////////////////////////////////////////

        private String mNewEmail;
        private String mOldEmail;

        private MILEZOProgressBar mProgressBar;
        private MILEZOEditText mTxtNewEmail;
        private View mVwUsernameStatus;
        private LinearLayout mLytUsername;
        private LinearLayout mLytError;
        private Android.Widget.TextView mTxtError;
        private MilezoButton mBtnNext;

        private ChangeEmailController mController;
        private IChangeEmailNewEmail mListener;

        private bool mIsLoading;

        #endregion



        ///////////////////////////////////////////////////////////////////////
        #region UI Update Methods
        ///////////////////////////////////////////////////////////////////////

        protected void UpdateUiNewEmailErrorMessage(String errorMessage)
        {
            // Posts to the UI thread and skips the update when not resumed, because the view
            // fields may not be usable then.
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    // An empty message means the input passed validation: the error row is hidden
                    // and the status bar turns to the success color.
                    bool isEmpty = String.IsNullOrEmpty(errorMessage);
                    if (isEmpty)
                    {
                        mLytError.Visibility = ViewStates.Gone;
                        mTxtError.Text = String.Empty;
                        mVwUsernameStatus.SetBackgroundResource(Resource.Color.cell_status_success);
                        mLytUsername.SetBackgroundResource(Resource.Drawable.app_list_selector_white);
                    }
                    else
                    {
                        mLytError.Visibility = ViewStates.Visible;
                        mTxtError.Text = errorMessage;
                        mVwUsernameStatus.SetBackgroundResource(Resource.Color.cell_status_error);
                        mLytUsername.SetBackgroundResource(Resource.Color.cell_background_error);
                    }
                    // The widget's valid flag follows the error message, and UpdateUiButtonState
                    // then reads it through IsValid.
                    mTxtNewEmail.SetValid(isEmpty);
                }
            });
        }

        protected void UpdateUiIsLoading()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    // While loading, Next is disabled so a second server check cannot start, and
                    // the progress bar is shown.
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
                    mBtnNext.Enabled = mTxtNewEmail.IsValid && mOldEmail != mNewEmail;
                }
            });
        }

        #endregion



        ///////////////////////////////////////////////////////////////////////
        #region Create/Destroy
        ///////////////////////////////////////////////////////////////////////

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Saving both addresses lets the restored field keep the user's edit while the button
            // rule can still compare it with the original address.
            outState.PutString("mNewEmail", mNewEmail);
            outState.PutString("mOldEmail", mOldEmail);
            outState.PutBoolean("IsLoading", IsLoading);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Init controller
            mController = AppState.Instance.Container.GetInstance<ChangeEmailController>();

            if (savedInstanceState != null)
            {
                mNewEmail = savedInstanceState.GetString("mNewEmail");
                mOldEmail = savedInstanceState.GetString("mOldEmail");
                // A check that was running did not survive recreation, so loading starts cleared.
                IsLoading = false;
            }
            else
            {
                MILEZOUserManager userManager = AppState.Instance.Container.GetInstance<MILEZOUserManager>();
                User user = userManager.GetCurrentUser();

                // With no current user the old address becomes empty, and the new address starts
                // equal to the old one, so Next stays disabled until the text changes.
                mOldEmail = user?.Email ?? System.String.Empty;
                mNewEmail = mOldEmail;
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnAttach(Android.Content.Context context)
        {
            base.OnAttach(context);
            // Null when the host does not implement IChangeEmailNewEmail; every call on mListener
            // is guarded for that case.
            mListener = context as IChangeEmailNewEmail;
        }

        public override void OnDetach()
        {
            base.OnDetach();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_changeemail_newemail, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.changeemail_newemail_progressbar);
            MILEZO.MOB.UI.Widget.TextView txtTitle = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.changeemail_newemail_lbl_title);
            txtTitle.Text = MainStrings.ChangeEmail_ChangeYourEmail;
            mTxtNewEmail = view.FindViewById<MILEZOEditText>(Resource.Id.changeemail_newemail_txt_email);
            mTxtNewEmail.Hint = MainStrings.ChangeEmail_NewEmail;
            // The email input type asks the keyboard for an email layout.
            mTxtNewEmail.InputType = InputTypes.ClassText | InputTypes.TextVariationEmailAddress;
            // Setting the text here, before OnResume subscribes the TextChanged handler, keeps
            // this prefill from running validation.
            mTxtNewEmail.Text = mNewEmail;
            mVwUsernameStatus = view.FindViewById<View>(Resource.Id.changeemail_newemail_txt_status);
            mLytUsername = view.FindViewById<LinearLayout>(Resource.Id.changeemail_newemail_layout_txt);
            mLytError = view.FindViewById<LinearLayout>(Resource.Id.changeemail_newemail_layout_error);
            mTxtError = view.FindViewById<Android.Widget.TextView>(Resource.Id.changeemail_newemail_txt_error);
            mBtnNext = view.FindViewById<MilezoButton>(Resource.Id.changeemail_newemail_btn_next);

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

            // Cancel all async requests that don't need to finish while fragment is paused
            mController.CancelAllRequests();
        }

        public override void OnResume()
        {
            base.OnResume();

            // Handlers are attached in OnResume and removed in OnPause so that each resume
            // subscribes exactly once and no events arrive while paused.
            mBtnNext.Click += HandleOnNextButtonClicked;

            mTxtNewEmail.TextChanged += HandleOnNewEmailTextChanged;
            mTxtNewEmail.FocusChanged += HandleOnNewEmailFocusChanged;

            // The status bar starts green for a valid or unchanged address; an unchanged address
            // counts as green even before any validation has run.
            if (mTxtNewEmail.IsValid || mOldEmail == mNewEmail)
            {
                mVwUsernameStatus.SetBackgroundResource(Resource.Color.cell_status_success);
            }
            else
            {
                mVwUsernameStatus.SetBackgroundResource(Resource.Color.cell_status_error);
            }

            UpdateUiIsLoading();
            UpdateUiButtonState();
        }

        public override void OnPause()
        {
            base.OnPause();

            mBtnNext.Click -= HandleOnNextButtonClicked;
            mTxtNewEmail.TextChanged -= HandleOnNewEmailTextChanged;
            mTxtNewEmail.FocusChanged -= HandleOnNewEmailFocusChanged;

            // The keyboard is hidden when the fragment pauses, for example when the password step
            // replaces it.
            HideSoftKeyboard(View);
        }

        #endregion



        ///////////////////////////////////////////////////////////////////////
        #region UI Event Handler Methods
        ///////////////////////////////////////////////////////////////////////

        private async void HandleOnNextButtonClicked(object sender, System.EventArgs e)
        {
            // Setting IsLoading disables Next and tells the activity before the await, so the home
            // button is blocked for the whole server call.
            IsLoading = true;

            // Server check of the current text. Only Success moves on; an error shows an alert and
            // the user stays here.
            MilezoEventArgs eArgs = await mController.ValidateEmail(mNewEmail);
            HandleValidateEmail(eArgs);

            // Runs after any outcome, so Next is enabled again and the activity may leave after an
            // error.
            IsLoading = false;
        }

        private void HandleValidateEmail(MilezoEventArgs e)
        {
            switch (e.State)
            {
                // States other than Success and Error are ignored, leaving the user on this screen
                // with no message.
                default:
                case ResultState.UNKNOWN:
                    break;

                case ResultState.Success:
                    // OnEmailValidated sends mNewEmail, the text the server check was run on, to
                    // the activity, which then opens the password step.
                    OnEmailValidated();
                    break;

                case ResultState.Error:
                    this.CreateAndShowAlert(Strings.App_Error_Title,
                                            e.ErrData.Message,
                                            Strings.App_OK, null,
                                            null, null,
                                            null, null,
                                            null);
                    break;
            }
        }

        private void HandleOnNewEmailFocusChanged(object sender, View.FocusChangeEventArgs e)
        {
            // Validation runs again when the field gains focus only if its text is marked dirty;
            // untouched text keeps its current state.
            if (e.HasFocus && mTxtNewEmail.IsTextDirty)
            {
                ValidateEmail(mTxtNewEmail.Text);
            }
        }

        private void HandleOnNewEmailTextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // The stored address follows every keystroke, so the Next handler and the button rule
            // always see the latest text.
            mNewEmail = e.Text.ToString();
            ValidateEmail(mNewEmail);
        }

        #endregion



        ///////////////////////////////////////////////////////////////////////
        #region Helper Methods
        ///////////////////////////////////////////////////////////////////////

        private void ValidateEmail(String email)
        {
            // This is a local, synchronous check through the controller; only the Next button
            // calls the server.
            MilezoEventArgs e = mController.ValidateClientEmailInput(email);
            // An empty string clears the error display, and any failure shows the controller's
            // error message.
            UpdateUiNewEmailErrorMessage(e.IsSuccess ? String.Empty : e.ErrData.Message);
            UpdateUiButtonState();
        }

        /// <summary>
        /// With no listener attached, a successful validation has no effect.
        /// </summary>
        protected void OnEmailValidated()
        {
            if (mListener != null)
            {
                mListener.NewEmailInput(mNewEmail);
            }
        }

        #endregion
    }
}
