namespace MILEZO.MOB.Plugins.Main.UI.Users.SignIn
{
    using System;
    using Android.App;
    using Android.Content;
    using Android.Graphics;
    using Android.OS;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;
    using MILEZO.MOB.Core;
    using MILEZO.MOB.Core.Connection;
    using MILEZO.MOB.Core.Resources;
    using MILEZO.MOB.Data.Settings;
    using MILEZO.MOB.Plugins.Main.Core.Users.SignIn;
    using MILEZO.MOB.UI;
    using Resource = MILEZO.MOB.Plugins.Main.UI.Resource;
    using MILEZO.MOB.UI.Helper;
    using static MILEZO.MOB.UI.Helper.ClickSpan;
    using MILEZO.MOB.UI.Widget;
    using global::MOB.Common.Data;
    using global::MOB.Common.Error;
    using Android.Text.Method;
    using Android.Text;
    using Resources = MILEZO.MOB.Core.Resources.Strings;
    using MILEZO.MOB.Plugins.Main.Core.Resources;
    using MILEZO.MOB.Plugins.Main.UI.DataLoading;
    using MILEZO.MOB.Plugins.Main.UI.Users.ForgotPassword;

    /// <summary>
    /// This class is the front end fragment for user sign in.  It displays a UI to prompt user to enter username and password
    /// for signing to the application.
    /// </summary>
    public class SignInFragment : ActionBarFragment, IOnClickListener
    {
        /// <summary>
        /// This const string is the tag for forgot password.
        /// </summary>
        private const string FORGOT_PASSWORD = "ForgotPassword";

        /// <summary>
        /// This member variable holds the progress bar widget.
        /// </summary>
        private MILEZOProgressBar mProgressBar;

        /// <summary>
        /// This member variable holds the username widget.
        /// </summary>
        private MILEZOEditText mTxtUsername;

        /// <summary>
        /// This member variable holds the password widget.
        /// </summary>
        private MILEZOPasswordText mTxtPassword;

        /// <summary>
        /// This member variable holds the forgot password widget.
        /// </summary>
        private MILEZO.MOB.UI.Widget.TextView mLblForgotPassword;

        /// <summary>
        /// This member variable holds the requirements error widget.
        /// </summary>
        private MILEZO.MOB.UI.Widget.TextView mLblError;

        /// <summary>
        /// This member variable holds the sign in button widget.
        /// </summary>
        private MilezoButton mBtnSignIn;

        /// <summary>
        /// This member variable holds the username status.
        /// </summary>
        private View mVwUsernameStatus;

        /// <summary>
        /// This member variable holds the password status.
        /// </summary>
        private View mVwPasswordStatus;

        /// <summary>
        /// This member variable holds the username layout.
        /// </summary>
        private LinearLayout mLytUsername;

        /// <summary>
        /// This member variable holds the password layout.
        /// </summary>
        private LinearLayout mLytPassword;

        /// <summary>
        /// This field holds the error layout.
        /// </summary>
        private LinearLayout mLytError;

        /// <summary>
        /// This member variable holds the username.
        /// </summary>
        private string mUsername;

        /// <summary>
        /// This member variable holds the password.
        /// </summary>
        private string mPassword;

        /// <summary>
        /// This member variable holds the message.
        /// </summary>
        private string mMessage;

        /// <summary>
        /// This member variable holds the keep me signed in value.
        /// </summary>
        private bool mIsKeepMeSignedIn = true;

        /// <summary>
        /// This member variable holds the sign in controller.
        /// </summary>
        private SignInController mController;

        /// <summary>
        /// This method provides the new instance of SignInFragment.
        /// </summary>
        /// <param name="username">username to fill up in the UI</param>
        /// <param name="password">password to fill up in the UI</param>
        /// <param name="message">message to show</param>
        /// <returns>A sign in fragment</returns>
        public static SignInFragment NewInstance(string username, string password, string message)
        {
            // The keys "username", "password" and "message" must match the keys read back in
            // OnCreate when there is no saved state.
            SignInFragment fragment = new SignInFragment();

            Bundle args = new Bundle();
            args.PutString("username", username);
            args.PutString("password", password);
            args.PutString("message", message);
            fragment.Arguments = args;

            return fragment;
        }

        #region Override methods
        /// <summary>
        /// Call to ask the fragment to save its current dynamic state, so it can later be reconstructed
        /// in a new instance of its process is restarted.If a new instance of the fragment later needs to be
        /// created, the data you place in the Bundle here will be available in the Bundle given to
        /// OnCreate(Bundle),OnCreateView(LayoutInflater, ViewGroup, Bundle), and OnActivityCreated(Bundle).
        /// </summary>
        /// <remarks>
        /// This corresponds to Activity.onSaveInstanceState(Bundle) and most of the discussion there applies
        /// here as well. Note however: unlike Activities, fragments will not normally be destroyed in the
        /// process of going into the background. This will only happen if the fragment has explicity been
        /// added to the activity state, and it has not been re-added with Add(Int32, Fragment) before going
        /// into the background. If this does happen, the fragment can not normally be destroyed until the
        /// activity's state is this saved and it removed a new state posted.
        /// </remarks>
        /// <param name="outState">Bundle in which to place your saved state.</param>
        public override void OnSaveInstanceState(Bundle outState)
        {
            // The saved keys below are read back in OnCreate; the message is not saved, so after a
            // rotation the alert from the arguments is not shown again.
            base.OnSaveInstanceState(outState);

            // Handle if user rotate the screen.  Need to cache the status and data
            outState.PutString("username", mUsername);
            outState.PutString("password", mPassword);
            // Saving IsLoading keeps the controls disabled and the progress bar shown after a
            // rotation while a sign in request is still running.
            outState.PutBoolean("IsLoading", this.IsLoading);
            outState.PutBoolean("mIsKeepMeSignedIn", mIsKeepMeSignedIn);
        }

        /// <summary>
        /// Called when the fragment is first created. Development sets up fragment for data appropriately.
        /// </summary>
        /// <param name="savedInstanceState">Saved instance bundle.</param>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The controller is taken from the container and initialised for each fragment
            // instance; OnDestroy uninitialises it, so the two calls must stay paired.
            this.ActionBarTitle = MainStrings.SignIn_Title;

            mController = AppState.Instance.Container.GetInstance<SignInController>();
            mController.Initialize();

            // Since user might rotate his screen, we need to cache the username and password from the UI.
            if (savedInstanceState != null)
            {
                // A saved state takes priority over the arguments, so text typed before a rotation
                // is not replaced by the values the fragment was created with.
                mUsername = savedInstanceState.GetString("username");
                mPassword = savedInstanceState.GetString("password");
                this.IsLoading = savedInstanceState.GetBoolean("IsLoading");
                mIsKeepMeSignedIn = savedInstanceState.GetBoolean("mIsKeepMeSignedIn");
            }
            else
            {
                // Arguments is only set through NewInstance; creating the fragment another way
                // leaves it null and this line throws.
                mUsername = this.Arguments.GetString("username");
                mPassword = this.Arguments.GetString("password");
                mMessage = this.Arguments.GetString("message");

                // The keep me signed in choice starts from the stored setting and is then carried
                // across rotations by the saved state.
                var appSettings = AppState.Instance.Container.GetInstance<ApplicationSettings>();
                mIsKeepMeSignedIn = appSettings.KeepSignedIn;
            }
        }

        /// <summary>
        /// Called when the fragment is no longer in use.
        /// </summary>
        /// <remarks>
        /// This is called after OnStop(), and before OnDetach().
        /// </remarks>
        public override void OnDestroy()
        {
            base.OnDestroy();

            // Uninitialize runs after base.OnDestroy, so the controller stays usable until the
            // fragment itself is gone.
            mController.Uninitialize();
        }

        /// <summary>
        /// Called when the fragment is attached to its context.
        /// </summary>
        /// <param name="context">Context.</param>
        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
        }

        /// <summary>
        /// Called when the fragment is no longer attached to its context.
        /// </summary>
        public override void OnDetach()
        {
            base.OnDetach();
        }

        /// <summary>
        /// This method is used to do set up when fragment creates its view.
        /// </summary>
        /// <param name="inflater">LayoutInflater - inflater to inflate the view</param>
        /// <param name="container">ViewGroup</param>
        /// <param name="savedInstanceState">Bundle</param>
        /// <returns>the root view for this fragment</returns>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflating with a null parent means the layout parameters of the root in the layout
            // file are not applied by a container.
            View root = inflater.Inflate(Resource.Layout.fragment_signin, null);
            mProgressBar = root.FindViewById<MILEZOProgressBar>(Resource.Id.signin_progressbar);

            MILEZO.MOB.UI.Widget.TextView lblHeader = root.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.signin_lbl_header);
            lblHeader.Text = string.Format(MainStrings.SignIn_SignInToYourAccount, MOB.Common.AppConstants.APP_NAME);

            mTxtUsername = root.FindViewById<MILEZOEditText>(Resource.Id.signin_txt_username);
            mTxtUsername.Hint = MainStrings.SignIn_Email;
            mTxtUsername.InputType = InputTypes.ClassText | InputTypes.TextVariationEmailAddress;
            // These content descriptions give the fields fixed names that do not change with the
            // language of the hint text.
            mTxtUsername.SetContentDescription("signin_txt_username");

            mTxtPassword = root.FindViewById<MILEZOPasswordText>(Resource.Id.signin_txt_password);
            mTxtPassword.Hint = MainStrings.SignIn_Password;
            mTxtPassword.SetContentDescription("signin_txt_password");

            mVwUsernameStatus = root.FindViewById<View>(Resource.Id.signin_vw_username_status);
            mVwPasswordStatus = root.FindViewById<View>(Resource.Id.signin_vw_password_status);
            mLytUsername = root.FindViewById<LinearLayout>(Resource.Id.signin_layout_username);
            mLytPassword = root.FindViewById<LinearLayout>(Resource.Id.signin_layout_password);
            mLytError = root.FindViewById<LinearLayout>(Resource.Id.signin_layout_error);
            mLblError = root.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.signin_lbl_error);

            mBtnSignIn = root.FindViewById<MilezoButton>(Resource.Id.signin_btn_signin);
            mBtnSignIn.Text = MainStrings.SignIn_SignIn;

            mLblForgotPassword = root.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.signin_lbl_forgotpassword);
            mLblForgotPassword.Text = MainStrings.SignIn_ForgotPassword;

            return root;
        }

        /// <summary>
        /// Called when the fragmentt is being destoryed.
        /// </summary>
        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        /// <summary>
        /// Called when the fragment is visible to the user and actively running.
        /// </summary>
        /// <remarks>
        /// This corresponds to Activity.onStart().
        /// </remarks>
        public override void OnStart()
        {
            base.OnStart();
        }

        /// <summary>
        /// Called when the fragment is no longer started.
        /// </summary>
        /// <remarks>
        /// This is generally tied to Activity.OnStop() of the containing Activity's lifecycle.
        /// </remarks>
        public override void OnStop()
        {

            // Pending requests are cancelled on stop, so a sign in started before leaving the
            // screen does not finish in the background.
            base.OnStop();

            // Cancel all pending requests.
            mController.CancelAllRequests();
            // A sign in that ends while unsubscribed is never reported, so loading is cleared,
            // except on a rotation, where the new fragment gets the rest of the sign in.
            if (!this.Activity.IsChangingConfigurations)
            {
                this.IsLoading = false;
            }
        }

        /// <summary>
        /// Called when fragment is visible to the user.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();

            // Handlers are added in OnResume and removed in OnPause; each added handler must have
            // a matching removal or it runs twice after the next resume.
            mController.ConnectionStateChanged += this.Controller_ConnectionStateChanged;

            mTxtUsername.TextChanged += this.HandleOnUsernameTextChanged;
            mTxtUsername.FocusChanged += this.HandleOnUsernameFocusChanged;

            mTxtPassword.TextChanged += this.HandleOnPasswordTextChanged;
            mTxtPassword.FocusChanged += this.HandleOnPasswordFocusChanged;

            mBtnSignIn.Click += this.BtnSignIn_Click;

            mLblForgotPassword.Clickify(FORGOT_PASSWORD, MainStrings.SignIn_ForgotPassword, this);

            // The UI update helpers check IsResumed, so they are called here in OnResume rather
            // than while the view is being created.
            this.UpdateUiIsLoading();
            this.UpdateUiSignInButtonState();

            // The text is set after the TextChanged handlers are added, so setting it runs
            // validation and refreshes mUsername and mPassword.
            mTxtUsername.Text = mUsername;
            mTxtPassword.Text = mPassword;

            // The status bars take their colour from the current valid flag of each field, so a
            // restored screen shows the last result without waiting for typing.
            if (mTxtUsername.IsValid)
            {
                mVwUsernameStatus.SetBackgroundResource(Resource.Color.cell_status_success);
            }
            else
            {
                mVwUsernameStatus.SetBackgroundResource(Resource.Color.cell_status_error);
            }

            if (mTxtPassword.IsValid)
            {
                mVwPasswordStatus.SetBackgroundResource(Resource.Color.cell_status_success);
            }
            else
            {
                mVwPasswordStatus.SetBackgroundResource(Resource.Color.cell_status_error);
            }

            // A field is only validated again when it is dirty, so empty untouched fields do not
            // show an error as soon as the screen opens.
            if (mTxtUsername.IsTextDirty)
            {
                ValidateUsername(mTxtUsername.Text);
            }

            if (mTxtPassword.IsTextDirty)
            {
                ValidatePassword(mTxtPassword.Text);
            }

            // Display the message as a dialog.
            if (!string.IsNullOrEmpty(mMessage))
            {
                // mMessage is only filled from the arguments, so this alert only appears on a
                // first creation and never after a rotation.
                this.CreateAndShowAlert(Strings.App_Info, mMessage, Strings.App_OK, null, null);
            }
        }

        /// <summary>
        /// Called when fragment is no longer visible to the user
        /// </summary>
        /// <remarks>
        /// This is generally tied to Activity.onPause() of the containing
        /// Activity's lifecycle.
        /// </remarks>
        public override void OnPause()
        {
            base.OnPause();

            mBtnSignIn.Click -= this.BtnSignIn_Click;

            mController.ConnectionStateChanged -= this.Controller_ConnectionStateChanged;

            // Remove this event listener to lessen the chance of binding the same event to the OnTextchanged.
            mTxtUsername.TextChanged -= this.HandleOnUsernameTextChanged;
            mTxtUsername.FocusChanged -= this.HandleOnUsernameFocusChanged;

            mTxtPassword.TextChanged -= this.HandleOnPasswordTextChanged;
            mTxtPassword.FocusChanged -= this.HandleOnPasswordFocusChanged;
        }

        /// <summary>
        /// This method will handle username change event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event argument.</param>
        private void HandleOnUsernameFocusChanged(object sender, View.FocusChangeEventArgs e)
        {
            // Validation runs when the field gains focus, and only when it is dirty, so moving
            // between fields does not mark an untouched field as an error.
            if (e.HasFocus && mTxtUsername.IsTextDirty)
            {
                ValidateUsername(mTxtUsername.Text);
            }
        }

        /// <summary>
        /// This method will handle username change event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event argument.</param>
        private void HandleOnUsernameTextChanged(object sender, TextChangedEventArgs e)
        {
            // Every keystroke updates the cached username that sign in, forgot password and the
            // saved state use.
            mUsername = e.Text.ToString();
            ValidateUsername(mUsername);
        }

        /// <summary>
        /// This method will handle password focus change event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event argument.</param>
        private void HandleOnPasswordFocusChanged(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus && mTxtPassword.IsTextDirty)
            {
                ValidatePassword(mTxtPassword.Text);
            }
        }

        /// <summary>
        /// This method will handle password text change event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event argument.</param>
        private void HandleOnPasswordTextChanged(object sender, TextChangedEventArgs e)
        {
            // The password is cached before validation so the sign in and the saved state use the
            // text exactly as typed.
            mPassword = e.Text.ToString();
            ValidatePassword(e.Text.ToString());
        }

        /// <summary>
        /// This method is called when user clicks on signin button to execute sign in action.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event argument.</param>
        private void BtnSignIn_Click(object sender, EventArgs e)
        {
            // Setting IsLoading first disables the inputs and the button, so a second tap cannot
            // send a second request while this one runs.
            this.IsLoading = true;
            mController.SignIn(mUsername, mPassword, mIsKeepMeSignedIn);
        }

        /// <summary>
        /// This method is called to notify user that connection state has changed.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">State changed event argument.</param>
        private void Controller_ConnectionStateChanged(object sender, StateChangedEventArgs e)
        {
            // The state name decides the loading flag and the transition result decides success or
            // error.
            this.HandleConnectionStateChanged(e.NewState.Name, e.Reason.TransitionResult);
        }

        /// <summary>
        /// This method is called once user clicks on a forget password link.
        /// </summary>
        /// <param name="tag">Clicked link tag.</param>
        public void Click(string tag)
        {
            //Prepare an intent for the forgot password activity
            Intent intent = new Intent(Context, typeof(ForgotPasswordActivity));

            //Send the username into the forgot password page
            intent.PutExtra(ForgotPasswordActivity.BUNDLE_EMAIL, mUsername);

            //Change the activity to the forgot password page
            StartActivity(intent);
        }

        #endregion

        #region UI updates

        /// <summary>
        /// This method is used to update the Error message UI.
        /// </summary>
        protected void UpdateUiUsernameErrorMessage(string errorMessage)
        {
            // This method might be called from background threads.  Since UI update should be done on UI thread, we need to invoke
            // the UI method on UI thread.
            this.RunOnUiThread(
                () =>
                {
                    // Updates are dropped while the fragment is not resumed; OnResume applies the
                    // current state again when the fragment comes back.
                    if (this.IsResumed)
                    {
                        // Null pointer exception will occur if these fields not set after the fragment been destroyed and will crash the app
                        bool isValid = string.IsNullOrEmpty(errorMessage);
                        if (isValid)
                        {
                            mLytError.Visibility = ViewStates.Gone;
                            mLblError.Text = string.Empty;
                            mVwUsernameStatus.SetBackgroundResource(Resource.Color.cell_status_success);
                            mLytUsername.SetBackgroundResource(Resource.Drawable.app_list_selector_white);
                        }
                        else
                        {
                            mLytError.Visibility = ViewStates.Visible;
                            mLblError.Text = errorMessage;
                            mVwUsernameStatus.SetBackgroundResource(Resource.Color.cell_status_error);
                            mLytUsername.SetBackgroundResource(Resource.Color.cell_background_error);
                        }

                        // The field keeps its own valid flag, which UpdateUiSignInButtonState
                        // reads to decide whether the button is enabled.
                        mTxtUsername.SetValid(isValid);
                    }
                });
        }

        /// <summary>
        /// This method is used to update the Error message UI.
        /// </summary>
        protected void UpdateUiPasswordErrorMessage(string errorMessage)
        {
            // This method might be called from background threads.  Since UI update should be done on UI thread, we need to invoke
            // the UI method on UI thread.
            this.RunOnUiThread(
                () =>
                {
                    if (this.IsResumed)
                    {
                        // Null pointer exception will occur if these fields not set after the fragment been destroyed and will crash the app
                        bool isValid = string.IsNullOrEmpty(errorMessage);
                        if (isValid)
                        {
                            mVwPasswordStatus.SetBackgroundResource(Resource.Color.cell_status_success);
                            mLytPassword.SetBackgroundResource(Resource.Drawable.app_list_selector_white);
                        }
                        else
                        {
                            mVwPasswordStatus.SetBackgroundResource(Resource.Color.cell_status_error);
                            mLytPassword.SetBackgroundResource(Resource.Color.cell_background_error);
                        }

                        mTxtPassword.SetValid(isValid);
                    }
                });
        }

        /// <summary>
        /// This member variable holds the is loading value.
        /// </summary>
        private bool mIsLoading;

        /// <summary>
        /// If this method returns true, UI should show the progress bar widget.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return mIsLoading;
            }
            set
            {
                // The UI only refreshes when the value actually changes, so setting the same value
                // again costs nothing.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    this.UpdateUiIsLoading();
                }
            }
        }

        /// <summary>
        /// This method is used update the IsLoading UI.
        /// </summary>
        protected void UpdateUiIsLoading()
        {
            // This method might be called from background threads.  Since UI update should be done on UI thread, we need to invoke
            // the UI method on UI thread.
            this.RunOnUiThread(
                () =>
                {
                    // Loading disables every input and the forgot password link so the request
                    // cannot be changed or repeated while it runs.
                    if (this.IsResumed)
                    {
                        if (this.IsLoading)
                        {
                            mTxtUsername.Enabled = false;
                            mTxtPassword.Enabled = false;
                            mLblForgotPassword.Enabled = false;
                            mBtnSignIn.Enabled = false;

                            mProgressBar.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            mTxtUsername.Enabled = true;
                            mTxtPassword.Enabled = true;
                            mLblForgotPassword.Enabled = true;
                            mBtnSignIn.Enabled = true;

                            mProgressBar.Visibility = ViewStates.Gone;
                        }
                    }
                });
        }

        /// <summary>
        /// This method is used update the SignIn Button UI.
        /// </summary>
        protected void UpdateUiSignInButtonState()
        {
            // This method might be called from background threads.  Since UI update should be done on UI thread, we need to invoke
            // the UI method on UI thread.
            this.RunOnUiThread(
                () =>
                {
                    if (this.IsResumed)
                    {
                        // The button is enabled only when both fields are valid and nothing is
                        // loading; this also runs after each validation and can enable the button
                        // again after loading ends.
                        if (!mTxtUsername.IsValid || !mTxtPassword.IsValid || this.IsLoading)
                        {
                            mBtnSignIn.Enabled = false;
                        }
                        else
                        {
                            mBtnSignIn.Enabled = true;
                        }
                    }
                });
        }

        #endregion

        #region Helper

        /// <summary>
        /// This method will handle connection status changed.
        /// </summary>
        /// <param name="state">Current state changed.</param>
        /// <param name="e">Event Argument.</param>
        private void HandleConnectionStateChanged(ConnectionStateType state, MilezoEventArgs e)
        {
            switch (state)
            {
                // Idle means the controller is back at the start, so loading ends; a success in
                // this state is ignored in HandleUserSignedIn, and an error shows an alert.
                case ConnectionStateType.Idle:
                    this.IsLoading = false;
                    this.HandleUserSignIn(state, e);
                    break;

                // These states mean sign in is going ahead; loading stays on while the result is
                // checked.
                case ConnectionStateType.PreDataLoading:
                case ConnectionStateType.DataLoading:
                case ConnectionStateType.ConnectedOffline:
                case ConnectionStateType.ConnectedOnline:
                    this.IsLoading = true;
                    this.HandleUserSignIn(state, e);
                    break;

                // In these states, and in any state not listed, loading is shown and no result is
                // handled.
                case ConnectionStateType.Connecting:
                case ConnectionStateType.Initialize:
                default:
                    this.IsLoading = true;
                    break;
            }
        }

        /// <summary>
        /// This method will handle user sign in success or failure event.
        /// </summary>
        /// <param name="e">Event argument.</param>
        /// <param name="state">Connection state type.</param>
        private void HandleUserSignIn(ConnectionStateType state, MilezoEventArgs e)
        {
            // This method might be called from background threads.  Since UI update should be done on UI thread, we need to invoke
            // the UI method on UI thread.
            this.RunOnUiThread(
                () =>
                {
                    // Results other than Success and Error are ignored here, and the loading flag
                    // keeps what the state already set.
                    switch (e.State)
                    {
                        case ResultState.Success:
                            this.HandleUserSignedIn(state);
                            break;

                        case ResultState.Error:
                            this.HandleUserSignInError(e.ErrData);
                            break;
                    }
                });
        }


        /// <summary>
        /// This method is used to take user to data loading screen
        /// </summary>
        /// <param name="state">Connection state</param>
        private void HandleUserSignedIn(ConnectionStateType state)
        {
            // We might receive multiple sign in event when the app is being sign in.  Only handle the message to request user to sign in, if signed in, ignore.
            if (state != ConnectionStateType.Idle)
            {
                Intent intent = new Intent(this.Context, typeof(DataLoadingActivity));
                // ClearTask with NewTask removes the sign in screens from the back stack, so Back
                // from data loading does not return here.
                intent.AddFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
                intent.PutExtra(DataLoadingActivity.BUNDLE_USERNAME, mUsername);
                intent.PutExtra(DataLoadingActivity.BUNDLE_PASSWORD, mPassword);

                StartActivity(intent);
            }
        }

        /// <summary>
        /// This method will handle the sign in error event.
        /// </summary>
        /// <param name="errorData">The error data to show to the user.</param>
        private void HandleUserSignInError(MobErrorData errorData)
        {
            this.CreateAndShowAlert(MainStrings.SignIn_SignInFailedTitle, errorData.Message, Strings.App_OK);
        }

        /// <summary>
        /// This method is used to validate the username.
        /// </summary>
        /// <param name="username">username to validate.</param>
        private void ValidateUsername(string username)
        {
            // A failed validation must carry ErrData, because its Message is read whenever
            // IsSuccess is false.
            MilezoEventArgs e = mController.ValidateUserEmail(username);
            this.UpdateUiUsernameErrorMessage(e.IsSuccess ? string.Empty : e.ErrData.Message);
            this.UpdateUiSignInButtonState();
        }

        /// <summary>
        /// This method is used to validate the password.    /// </summary>
        /// <param name="password">password to validate.</param>
        private void ValidatePassword(string password)
        {
            MilezoEventArgs e = mController.ValidatePassword(password);
            this.UpdateUiPasswordErrorMessage(e.IsSuccess ? string.Empty : e.ErrData.Message);
            this.UpdateUiSignInButtonState();
        }
        #endregion
    }
}
