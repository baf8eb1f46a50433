/*
 * Runs the password-reset request screen. The email is pre-filled from NewInstance, tracked on
 * every keystroke and checked by ForgotPasswordController. Reset sends it to the controller's
 * ForgotPassword. Success is reported to the host through IResetPassword.PasswordReset, and an
 * error opens an alert. Invalid input shows the controller's message in an error row and recolours
 * the field. UI updates are posted to the UI thread and skipped unless the fragment is resumed, so
 * OnResume restores the text and repaints after attaching its handlers.
 */
using System;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Users.ForgotPassword;
using Android.Content;
using MOB.Common.Data;
using AppResources = MILEZO.MOB.Core.Resources.Strings;

namespace MILEZO.MOB.Plugins.Main.UI.Users.ForgotPassword
{
    public class ForgotPasswordFragment : ActionBarFragment
    {
        /// <summary>
        /// The host implements this. OnAttach casts the context to it, so a non-implementing host
        /// leaves mListener null and a successful reset goes unreported.
        /// </summary>
        public interface IResetPassword
        {
            void PasswordReset(string email);
        }

        MILEZOProgressBar mProgressBar;

        MILEZOEditText mTxtEmail;
        View mVwEmailStatus;
        LinearLayout mLytEmail;

        LinearLayout mLytError;
        Android.Widget.TextView mTxtError;

        MilezoButton mBtnReset;

        /// <summary>
        /// Latest text of the email field. It is what Reset submits and what is reported on
        /// success.
        /// </summary>
        string mEmail;
        ForgotPasswordController mController;

        IResetPassword mListener;

        /// <summary>
        /// Backing value for IsLoading. Write it only through the property so the button and
        /// progress bar follow it.
        /// </summary>
        bool mIsLoading;

        public override string ActionBarTitle
        {
            get
            {
                return MainStrings.ForgotPassword_Title;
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
                // Repeated values are dropped, so the UI refreshes only on a real change.
                if (mIsLoading == value)
                    return;

                mIsLoading = value;

                UpdateUiIsLoading();
            }
        }

        protected void UpdateUiEmailErrorMessage(string errorMessage)
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    // A null or empty message means valid: the error row is hidden and cleared,
                    // and the field is painted normally. Otherwise the row shows the message and
                    // the field gets the error background.
                    var isValid = string.IsNullOrEmpty(errorMessage);
                    if (isValid)
                    {
                        mLytError.Visibility = ViewStates.Gone;
                        mTxtError.Text = string.Empty;

                        mVwEmailStatus.SetBackgroundResource(Resource.Color.cell_status_success);
                        mLytEmail.SetBackgroundResource(Resource.Drawable.app_list_selector_white);
                    }
                    else
                    {
                        mLytError.Visibility = ViewStates.Visible;
                        mTxtError.Text = errorMessage;

                        mVwEmailStatus.SetBackgroundResource(Resource.Color.cell_status_error);
                        mLytEmail.SetBackgroundResource(Resource.Color.cell_background_error);
                    }

                    mTxtEmail.SetValid(isValid);
                }
            });
        }

        protected void UpdateUiIsLoading()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    // While loading, Reset is disabled so a second tap cannot start another
                    // request. It is re-enabled when loading ends, whatever the email's validity.
                    if (IsLoading)
                    {
                        mBtnReset.Enabled = false;
                        mProgressBar.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        mBtnReset.Enabled = true;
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
                    // Reset follows the email field's own validity flag.
                    mBtnReset.Enabled = mTxtEmail.IsValid;
                }
            });
        }

        public static ForgotPasswordFragment NewInstance(string email)
        {
            var fragment = new ForgotPasswordFragment();
            var bundle = new Bundle();
            // This key must match the one OnCreate reads and OnSaveInstanceState writes.
            bundle.PutString("mEmail", email);

            fragment.Arguments = bundle;

            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutString("mEmail", mEmail);
            // IsLoading is written here, but OnCreate does not read it back.
            outState.PutBoolean("IsLoading", IsLoading);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (savedInstanceState != null)
            {
                mEmail = savedInstanceState.GetString("mEmail");
                // A request started by the previous instance never completes here, so loading starts cleared.
                IsLoading = false;
            }
            else
            {
                mEmail = Arguments.GetString("mEmail");
            }

            // A controller instance is taken from the app container on every creation.
            mController = AppState.Instance.Container.GetInstance<ForgotPasswordController>();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            mListener = context as IResetPassword;
        }

        public override void OnDetach()
        {
            base.OnDetach();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_forgotpassword, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.forgetpassword_progresbar);

            var lblWillSendYouEmail = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.forgetpassword_lbl_willsendyouemail);
            lblWillSendYouEmail.Text = MainStrings.ForgotPassword_WillSendYouEmail;

            mTxtEmail = view.FindViewById<MILEZOEditText>(Resource.Id.forgetpassword_txt_username);
            mTxtEmail.Hint = MainStrings.ForgotPassword_Email;
            mTxtEmail.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationEmailAddress;
            mTxtEmail.SetContentDescription("forgetpassword_txt_username");

            mVwEmailStatus = view.FindViewById<View>(Resource.Id.forgetpassword_vw_status);

            mLytEmail = view.FindViewById<LinearLayout>(Resource.Id.forgetpassword_layout_username);

            mLytError = view.FindViewById<LinearLayout>(Resource.Id.forgetpassword_layout_error);
            mTxtError = view.FindViewById<Android.Widget.TextView>(Resource.Id.forgetpassword_txt_error);

            mBtnReset = view.FindViewById<MilezoButton>(Resource.Id.forgetpassword_btn_next);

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

            // Drops any request still in flight when the screen stops.
            mController.CancelAllRequests();
        }

        public override void OnResume()
        {
            base.OnResume();

            // Handlers are attached on resume and removed in OnPause, so each resume adds one
            // subscription per event.
            mBtnReset.Click += HandleOnResetButtonClicked;
            mTxtEmail.TextChanged += HandleOnEmailTextChanged;
            mTxtEmail.FocusChanged += HandleOnEmailFocusChanged;

            // The saved email is written back after the handlers are attached, so a text-changed
            // notification from this assignment goes through validation.
            mTxtEmail.Text = mEmail;

            // Paints the status strip from the field's current validity, because updates made
            // while paused were skipped.
            if (mTxtEmail.IsValid)
                mVwEmailStatus.SetBackgroundResource(Resource.Color.cell_status_success);
            else
                mVwEmailStatus.SetBackgroundResource(Resource.Color.cell_status_error);

            UpdateUiIsLoading();
            UpdateUiButtonState();
        }

        public override void OnPause()
        {
            base.OnPause();

            mBtnReset.Click -= HandleOnResetButtonClicked;
            mTxtEmail.TextChanged -= HandleOnEmailTextChanged;
            mTxtEmail.FocusChanged -= HandleOnEmailFocusChanged;

            HideSoftKeyboard(View);
        }

        async void HandleOnResetButtonClicked(object sender, EventArgs e)
        {
            // Loading is raised before the await, so Reset is disabled during the call. It is
            // cleared after the result is handled, whichever state came back.
            IsLoading = true;
            var result = await mController.ForgotPassword(mEmail);
            HandleResetPassword(result);
            IsLoading = false;
        }

        void HandleResetPassword(MilezoEventArgs e)
        {
            // Only Success and Error are handled; any other state does nothing.
            switch (e.State)
            {
                case ResultState.Success:
                    {
                        OnPasswordReset();
                    }
                    break;
                case ResultState.Error:
                    {
                        CreateAndShowAlert(AppResources.App_Error_Title, e.ErrData.Message, AppResources.App_OK);
                    }
                    break;
            }
        }

        void HandleOnEmailFocusChanged(object sender, View.FocusChangeEventArgs e)
        {
            // Revalidates only when the field gains focus and its text has been edited.
            if (e.HasFocus && mTxtEmail.IsTextDirty)
            {
                ValidateEmail(mTxtEmail.Text);
            }
        }

        void HandleOnEmailTextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // The raw text is stored before validation, so Reset submits what was typed last even
            // if it is invalid.
            mEmail = e.Text.ToString();
            ValidateEmail(mEmail);
        }

        void ValidateEmail(string email)
        {
            var e = mController.ValidateUserEmail(email);
            // A successful check maps to an empty message, which the UI treats as valid. A failed
            // check passes the controller's message, so the error row shows it and the field turns
            // to the error colour.
            UpdateUiEmailErrorMessage(e.IsSuccess ? string.Empty : e.ErrData.Message);

            UpdateUiButtonState();
        }

        protected void OnPasswordReset()
        {
            // Reports the address that was submitted, which the activity passes on to the status
            // screen.
            if (mListener != null)
                mListener.PasswordReset(mEmail);
        }
    }
}
