/*
 * Runs the step of the email change where the user types the current password. The new address
 * comes in through NewInstance's arguments, and each keystroke is stored and checked by
 * ChangeEmailController. Next sends the address and password to the controller's ChangeEmail. A
 * Success result goes to the host through IChangeEmail.EmailChanged, and an Error result opens an
 * alert. IsLoading disables Next, shows the progress bar and reports its changes to the host. UI
 * updates are posted to the UI thread and skipped unless the fragment is resumed, so OnResume
 * repaints the screen after attaching its handlers.
 */
using System;

using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Users.ChangeEmail;
using MILEZO.MOB.UI.Widget;
using Android.Content;
using MOB.Common.Data;
using AppResources = MILEZO.MOB.Core.Resources.Strings;

namespace MILEZO.MOB.Plugins.Main.UI.Users.ChangeEmail
{
    public class ChangeEmailPasswordFragment : ActionBarFragment
    {
        /// <summary>
        /// The hosting context implements this. OnAttach picks it up with an as-cast, so a host
        /// that does not implement it leaves mListener null and no callbacks are made.
        /// </summary>
        public interface IChangeEmail
        {
            void ChangeEmailPasswordIsLoading(bool isLoading);

            void EmailChanged();
        }

        MILEZOProgressBar mProgressBar;

        MILEZOPasswordText mTxtPassword;
        View mVwPasswordStatus;
        MilezoButton mBtnNext;

        /// <summary>
        /// Address to switch to. It comes from the arguments on first creation and from saved state
        /// after recreation.
        /// </summary>
        string mNewEmail;
        /// <summary>
        /// Last text seen in the password field. It is saved for recreation and is the value Next
        /// submits.
        /// </summary>
        string mPassword;
        ChangeEmailController mController;

        IChangeEmail mListener;

        /// <summary>
        /// Backing value for IsLoading. Write it only through the property so the UI and the host
        /// stay in step.
        /// </summary>
        bool mIsLoading;

        public override string ActionBarTitle
        {
            get
            {
                return MainStrings.ChangeEmail_Title;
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
                // Repeated values are dropped, so the UI refresh and host callback run only on a
                // real change. Setting true twice notifies the host once.
                if (mIsLoading == value)
                    return;

                mIsLoading = value;

                UpdateUiIsLoading();
                if (mListener != null)
                    mListener.ChangeEmailPasswordIsLoading(value);
            }
        }

        protected void UpdateUiPasswordErrorMessage(string errorMessage)
        {
            // Skipped when the fragment is not resumed, so views are not touched off screen.
            // OnResume repaints the status strip from the field instead.
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    // A null or empty message counts as valid and turns the strip to the success
                    // colour. Any text turns it to the error colour.
                    var isValid = string.IsNullOrEmpty(errorMessage);
                    if (isValid)
                        mVwPasswordStatus.SetBackgroundResource(Resource.Color.cell_status_success);
                    else
                        mVwPasswordStatus.SetBackgroundResource(Resource.Color.cell_status_error);

                    mTxtPassword.SetValid(isValid);
                }
            });
        }

        protected void UpdateUiIsLoading()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    // While loading, Next is disabled so a second tap cannot start another
                    // request. When loading ends, Next is re-enabled whatever the password's
                    // validity.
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
                    // Next follows the password field's own validity flag.
                    mBtnNext.Enabled = mTxtPassword.IsValid;
                }
            });
        }

        public static ChangeEmailPasswordFragment NewInstance(string newEmail)
        {
            var fragment = new ChangeEmailPasswordFragment();
            var bundle = new Bundle();
            // This key must match the one OnCreate reads and OnSaveInstanceState writes.
            bundle.PutString("mNewEmail", newEmail);

            fragment.Arguments = bundle;

            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutString("mNewEmail", mNewEmail);
            outState.PutString("mPassword", mPassword);
            // IsLoading is written here, but OnCreate does not read it back.
            outState.PutBoolean("IsLoading", IsLoading);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // After recreation the saved state takes precedence over the original arguments, which
            // still hold only the email. IsLoading is not restored, because any request was
            // cancelled in OnStop before recreation.
            if (savedInstanceState != null)
            {
                mNewEmail = savedInstanceState.GetString("mNewEmail");
                mPassword = savedInstanceState.GetString("mPassword");
            }
            else
            {
                mNewEmail = Arguments.GetString("mNewEmail");
            }

            // A controller instance is taken from the app container on every creation.
            mController = AppState.Instance.Container.GetInstance<ChangeEmailController>();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            mListener = context as IChangeEmail;
        }

        public override void OnDetach()
        {
            base.OnDetach();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_changeemail_password, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.changeemail_password_progressbar);

            var lblTitle = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.changeemail_password_lbl_title);
            lblTitle.Text = MainStrings.ChangeEmail_InputCurrentPassword;

            mTxtPassword = view.FindViewById<MILEZOPasswordText>(Resource.Id.changeemail_password_txt_password);
            mTxtPassword.Hint = MainStrings.ChangeEmail_Password;
            mVwPasswordStatus = view.FindViewById<View>(Resource.Id.changeemail_password_vw_status);
            mBtnNext = view.FindViewById<MilezoButton>(Resource.Id.changeemail_password_btn_next);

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

            // Drops any request still in flight, then clears loading, which also tells the host
            // that loading has ended.
            mController.CancelAllRequests();
            IsLoading = false;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Handlers are attached on resume and removed in OnPause, so each resume adds one
            // subscription per event and taps are not handled twice.
            mBtnNext.Click += HandleOnNextButtonClicked;
            mTxtPassword.TextChanged += HandleOnPasswordTextChanged;
            mTxtPassword.FocusChanged += HandleOnPasswordFocusChanged;

            // Paints the status strip from the field's current validity, because updates made
            // while paused were skipped.
            if (mTxtPassword.IsValid)
                mVwPasswordStatus.SetBackgroundResource(Resource.Color.cell_status_success);
            else
                mVwPasswordStatus.SetBackgroundResource(Resource.Color.cell_status_error);

            // Reapplies the loading state, which OnStop cleared. The button-state call runs after
            // it, so an invalid password keeps Next disabled even when not loading.
            UpdateUiIsLoading();
            UpdateUiButtonState();
        }

        public override void OnPause()
        {
            base.OnPause();

            mBtnNext.Click -= HandleOnNextButtonClicked;
            mTxtPassword.TextChanged -= HandleOnPasswordTextChanged;
            mTxtPassword.FocusChanged -= HandleOnPasswordFocusChanged;

            // Closes the soft keyboard as the screen goes away.
            HideSoftKeyboard(View);
        }

        async void HandleOnNextButtonClicked(object sender, EventArgs e)
        {
            // Loading is raised before the await, so Next is disabled during the call. It is
            // cleared after the result is handled, whichever state came back.
            IsLoading = true;
            var result = await mController.ChangeEmail(mNewEmail, mPassword);
            HandleChangeEmail(result);
            IsLoading = false;
        }

        void HandleChangeEmail(MilezoEventArgs e)
        {
            // With no host listener, the result is not acted on at all.
            if (mListener == null)
                return;

            // Only Success and Error are handled; any other state does nothing.
            switch (e.State)
            {
                case ResultState.Success:
                    {
                        OnEmailChanged();
                    }
                    break;
                case ResultState.Error:
                    {
                        CreateAndShowAlert(AppResources.App_Error_Title, e.ErrData.Message, AppResources.App_OK);
                    }
                    break;
            }
        }

        void HandleOnPasswordFocusChanged(object sender, View.FocusChangeEventArgs e)
        {
            // Revalidates only when the field gains focus and its text has been edited.
            if (e.HasFocus && mTxtPassword.IsTextDirty)
            {
                ValidatePassword(mTxtPassword.Text);
            }
        }

        void HandleOnPasswordTextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // The raw text is stored before validation, so Next always submits what was typed
            // last, even if that text is invalid.
            mPassword = e.Text.ToString();
            ValidatePassword(mPassword);
        }

        void ValidatePassword(string password)
        {
            // The controller's message decides validity: empty or null marks the password valid.
            // The button state is then refreshed from the field.
            var e = mController.ValidateClientPasswordInput(password);
            UpdateUiPasswordErrorMessage(e.ErrData.Message);

            UpdateUiButtonState();
        }

        protected void OnEmailChanged()
        {
            if (mListener != null)
                mListener.EmailChanged();
        }
    }
}
