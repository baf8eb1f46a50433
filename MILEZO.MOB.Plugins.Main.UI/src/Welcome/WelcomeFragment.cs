/*
 * Drives the welcome screen. It fades in the buttons, asks WelcomeController for the client
 * version status, and keeps Sign in and Create account disabled until that check lets the user
 * continue. Three flags (allow sign-in, allow create account, checking version) sit in fields
 * whose setters push each change to its view; these flags and a first-run marker are saved and
 * restored across recreation. Click and controller handlers are attached in OnResume and detached
 * in OnPause, so they are live only while the fragment is resumed. Ten taps on the logo area
 * reveal a settings button that opens the initial settings screen.
 */
using System;
using System.Reflection;

using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

using MILEZO.MOB.Common;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Launcher;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Welcome;
using MILEZO.MOB.Plugins.Main.UI.ChangeLog.Overview;
using MILEZO.MOB.Plugins.Main.UI.DataLoading;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.Plugins.Main.UI.Welcome.InitialSettings;
using MILEZO.MOB.Plugins.Main.UI.Users.CreateAccount;
using MILEZO.MOB.Plugins.Main.UI.Users.SignIn;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;

using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Main.UI.Welcome {
    public class WelcomeFragment : BaseFragment {
        /// <summary>
        /// Logo tap area. Its clicks go to Logo_Click, which counts them toward revealing the
        /// settings button.
        /// </summary>
        private View mInviView;
        private View mButtonsLayout;
        private TextView mVersion;
        private TextView mCheckingAppVersion;
        private MilezoButton mBtnCreateAccount;
        private MilezoButton mBtnSignIn;
        private TextView mTryDemo;
        private ImageView mBtnSettings;

        private WelcomeController mController;
        private LeftMenuInvoker mLeftMenuInvoker;
        /// <summary>
        /// Number of logo taps since the last OnResume. The settings button is revealed at exactly
        /// 10.
        /// </summary>
        private int mLogoClickCount;
        /// <summary>
        /// Start false, so both buttons are disabled until CheckAppVersion, or one of its dialog
        /// handlers, sets them to true.
        /// </summary>
        private bool mIsAllowSignIn;
        private bool mIsAllowCreateAccount;
        private bool mIsCheckingAppVersion;
        /// <summary>
        /// Each of these three properties stores its flag and updates its view only when the value
        /// actually changes. CheckAppVersion and its dialog callbacks are the writers.
        /// </summary>
        public bool IsAllowSignIn { 
            get {
                return this.mIsAllowSignIn;
            }
            set {
                if(this.mIsAllowSignIn != value) {
                    this.mIsAllowSignIn = value;
                    this.UpdateUiIsAllowSignIn();
                }
            }
        }

        public bool IsAllowCreateAccount {
            get {
                return this.mIsAllowCreateAccount;
            }
            set {
                if(this.mIsAllowCreateAccount != value) {
                    this.mIsAllowCreateAccount = value;
                    this.UpdateUiIsAllowCreateAccount();
                }
            }
        }

        public bool IsCheckingAppVersion {
            get {
                return this.mIsCheckingAppVersion;
            }
            set {
                if(this.mIsCheckingAppVersion != value) {
                    this.mIsCheckingAppVersion = value;
                    this.UpdateUiCheckingAppVersion();
                }
            }
        }

        /// <summary>
        /// RunOnUiThread lets the setters be called from the continuation of an await. While the
        /// fragment is not resumed, the view is left alone, and OnResume later re-applies the
        /// stored flag.
        /// </summary>
        protected void UpdateUiIsAllowSignIn() {
            this.RunOnUiThread(() => {
                if(IsResumed) {
                    this.mBtnSignIn.Enabled = this.IsAllowSignIn;
                }
            });
        }

        protected void UpdateUiIsAllowCreateAccount() {
            this.RunOnUiThread(() => {
                if(IsResumed) {
                    this.mBtnCreateAccount.Enabled = this.IsAllowCreateAccount;
                }
            });
        }

        /// <summary>
        /// The "checking connectivity" label is Visible while a version check runs and Gone
        /// otherwise, so it takes no layout space when hidden.
        /// </summary>
        protected void UpdateUiCheckingAppVersion() {
            this.RunOnUiThread(() => {
                if(IsResumed) {
                    this.mCheckingAppVersion.Visibility = (this.IsCheckingAppVersion) ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        /// <summary>
        /// Fades the version label in or out over one second. Hiding only animates alpha to 0 and
        /// does not change Visibility, so the label keeps its space.
        /// </summary>
        protected void UpdateUiVersionVisible(bool isVisible) {
            this.RunOnUiThread(() => {
                if(IsResumed) {
                    if(isVisible) {
                        this.mVersion.Visibility = ViewStates.Visible;
                        this.mVersion.Animate().Alpha(1f).SetDuration(1000);
                    }
                    else {
                        this.mVersion.Animate().Alpha(0f).SetDuration(1000);
                    }
                }
            });
        }
        /// <summary>
        /// True until the first OnResume of a fresh instance. It gates the fade-in and the first
        /// version check, and it is saved so a recreated fragment skips the fade-in.
        /// </summary>
        bool mIsFirstTime = true;
        public WelcomeFragment() {
        }

        public override void OnSaveInstanceState(Bundle outState) {
            base.OnSaveInstanceState(outState);

            // The keys here must match those read back in OnCreate.
            outState.PutBoolean("mIsFirstTime", this.mIsFirstTime);
            outState.PutBoolean("mIsAllowSignIn", this.mIsAllowSignIn);
            outState.PutBoolean("mIsAllowCreateAccount", this.mIsAllowCreateAccount);
            outState.PutBoolean("mIsCheckingAppVersion", this.mIsCheckingAppVersion);
        }

        #region IFragment implementation
        public override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);

            // The controller is initialized here and uninitialized in OnDestroy, which pairs the
            // two calls with this fragment's lifetime.
            mController = AppState.Instance.Container.GetInstance<WelcomeController>();
            mController.Initialize();

            mLeftMenuInvoker = AppState.Instance.Container.GetInstance<LeftMenuInvoker>();

            // The button flags come back from the bundle, so a check that unlocked them before
            // recreation is not run again.
            if(savedInstanceState != null) {
                this.mIsFirstTime = savedInstanceState.GetBoolean("mIsFirstTime");
                this.mIsAllowSignIn = savedInstanceState.GetBoolean("mIsAllowSignIn");
                this.mIsAllowCreateAccount = savedInstanceState.GetBoolean("mIsAllowCreateAccount");
                // A check still running at recreation reports to the old instance, so this one
                // runs it again in OnResume.
                this.mIsCheckingAppVersion = false;
            }
        }

        public override void OnDestroy() {
            base.OnDestroy();

            mController.Uninitialize();
        }

        public override void OnAttach(Context context) {
            base.OnAttach(context);
        }

        public override void OnDetach() {
            base.OnDetach();
        }

        //This event is triggered soon after OnCreate
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            View view = inflater.Inflate(Resource.Layout.fragment_welcome, null);

            this.mInviView = view.FindViewById(Resource.Id.welcome_invi_view);
            this.mButtonsLayout = view.FindViewById<View>(Resource.Id.welcome_buttons_layout);
            this.mVersion = view.FindViewById<TextView>(Resource.Id.welcome_lbl_version);
            Assembly assem = AppState.Instance.Application.GetType().Assembly;
            this.mVersion.Text = "v" + AppConstants.VERSION;
            this.mCheckingAppVersion = view.FindViewById<TextView>(Resource.Id.welcome_lbl_checking_app_version);
            this.mCheckingAppVersion.Text = MainStrings.Welcome_Checking_Connectivity;

            this.mBtnSignIn = view.FindViewById<MilezoButton>(Resource.Id.welcome_btn_signin);
            this.mBtnSignIn.Text = MainStrings.Welcome_SignIn;
            this.mBtnCreateAccount = view.FindViewById<MilezoButton>(Resource.Id.welcome_btn_createaccount);
            this.mBtnCreateAccount.Text = MainStrings.Welcome_CreateAccount;
            this.mTryDemo = view.FindViewById<TextView>(Resource.Id.welcome_lbl_trydemo);
            this.mTryDemo.Text = MainStrings.TryDemo_TryDemoButton.ToUpper();
            this.mBtnSettings = view.FindViewById<ImageView>(Resource.Id.welcome_img_settings);
            return view;
        }

        public override void OnDestroyView() {
			base.OnDestroyView ();
        }

        public override void OnResume() {
            base.OnResume();

            // Every handler added here is removed in OnPause by the same method group, so each
            // resume leaves exactly one subscription per event.
            mController.VersionVisibleChanged += Controller_VersionVisibleChanged;

            this.mInviView.Click += Logo_Click; 
            this.mBtnCreateAccount.Click += HandleOnCreateAccountButtonClicked;
            this.mBtnSignIn.Click += HandleOnSignInClicked;
            this.mTryDemo.Click += HandleOnTryDemoButtonClicked;
            this.mBtnSettings.Click += HandleSettingsButtonClicked;
            // The version label starts faded out on every resume. The controller's
            // VersionVisibleChanged event is what fades it back in.
            this.UpdateUiVersionVisible (false);
            // Re-applies all three flags. Any change made while the fragment was paused had its
            // view update skipped, and is shown now.
            this.UpdateUiIsAllowSignIn ();
            this.UpdateUiIsAllowCreateAccount ();
            this.UpdateUiCheckingAppVersion ();
            // The tap count resets on every resume, so the ten logo taps must all fall within one
            // resumed session.
            this.mLogoClickCount = 0;
            // A fresh instance fades in the buttons and checks the version once. On later resumes
            // the check runs again only when none is in progress and sign-in is still locked, as
            // for a restored instance whose check had not finished.
            if(this.mIsFirstTime) {
                this.mIsFirstTime = false;
                LayoutFadeInAnimation();
                this.CheckAppVersion();
            } else if(!this.mIsCheckingAppVersion && !this.mIsAllowSignIn) {
                this.CheckAppVersion();
            }
        }

        public override void OnPause() {
            base.OnPause();
            mController.VersionVisibleChanged -= Controller_VersionVisibleChanged;

            this.mInviView.Click -= Logo_Click;

            this.mBtnCreateAccount.Click -= HandleOnCreateAccountButtonClicked;
            this.mBtnSignIn.Click -= HandleOnSignInClicked;
            this.mTryDemo.Click -= HandleOnTryDemoButtonClicked;
            this.mBtnSettings.Click -= HandleSettingsButtonClicked;
        }
        #endregion

        /// <summary>
        /// Plays the fade-in animation resource on the whole buttons layout; it runs only on the
        /// first resume of a fresh instance.
        /// </summary>
        public void LayoutFadeInAnimation() {
            Animation fadeInAnimation = AnimationUtils.LoadAnimation(this.Context, Resource.Animation.fade_in_animation);
            this.mButtonsLayout.StartAnimation(fadeInAnimation);
        }

        /// <summary>
        /// async void, so OnResume returns before the version request completes. The awaited result
        /// then sets the three flags, and if the fragment is paused by then, the view updates are
        /// skipped and OnResume re-applies them.
        /// </summary>
        private async void CheckAppVersion() {
            this.IsCheckingAppVersion = true;
            MilezoEventArgs<ClientVersionData> dataResult = await this.mController.GetClientVersion();
            // A failed request unlocks the buttons just as a supported, latest version does, so an
            // unreachable server does not block sign-in or account creation.
            if(dataResult.IsSuccess) {
                ClientVersionData data = dataResult.Data;
                // Obsolete version: the alert gets only an OK handler, which opens the store. This
                // branch sets no flag, so the buttons stay disabled and the checking label stays
                // shown.
                if(!data.IsSupportedVersion) {
                    EventHandler<Android.Content.DialogClickEventArgs> okClicked = ( obj, e ) => {
                        this.ShowPlayStoreScreen();
                    }; 

                    this.CreateAndShowAlert(Strings.App_Error_Title,
                        string.Format(MainStrings.Version_Obsolete, AppConstants.APP_NAME), 
                        Strings.App_OK,
                        okClicked,
                        null, null, null, null, null);
                } else if(!data.IsLatestVersion) {
                    EventHandler<Android.Content.DialogClickEventArgs> okClicked = ( obj, e ) => {
                        this.ShowPlayStoreScreen();
                    }; 
                    // Dismissing the warning gives the same end state as a supported, latest
                    // version: both buttons enabled and the checking label hidden.
                    EventHandler<DialogDismissEventArgs> canceled = ( obj, e ) => {
                        this.IsAllowCreateAccount = true;
                        this.IsAllowSignIn = true;
                        this.IsCheckingAppVersion = false;
                    }; 

                    this.CreateAndShowAlert(Strings.App_Warning_Title,
                        string.Format(MainStrings.Version_NotLatest, AppConstants.APP_NAME), 
                        Strings.App_OK,
                        okClicked,
                        Strings.App_Cancel,
                        null, null, null, 
                        canceled);

                } else {
                    this.IsAllowCreateAccount = true;
                    this.IsAllowSignIn = true;
                    this.IsCheckingAppVersion = false;
                }
            } else {
                this.IsAllowCreateAccount = true;
                this.IsAllowSignIn = true;
                this.IsCheckingAppVersion = false;
            }
        }

        /// <summary>
        /// Tries the market: URI first. If no installed app handles it, ActivityNotFoundException
        /// sends the same package id to the Play Store web page.
        /// </summary>
        private void ShowPlayStoreScreen() {
            string appPackageName = Activity.PackageName;
            try {
                StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + appPackageName)));
            } catch(Android.Content.ActivityNotFoundException ) {
                StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=" + appPackageName)));
            }
        }

        void Logo_Click(object sender, EventArgs e) {
            // Every tap is forwarded to the controller, which may respond with a
            // VersionVisibleChanged event.
            mController.LogoClick();

            mLogoClickCount++;
            // Uses == rather than >=, so the reveal runs once per resumed session; taps past ten
            // only reach the controller.
            if(mLogoClickCount == 10) {
                // Alpha is set to 0 before the button becomes visible, so it fades in from
                // transparent instead of appearing fully drawn.
                this.mBtnSettings.Alpha = 0f;
                this.mBtnSettings.Visibility = ViewStates.Visible;
                this.mBtnSettings.Animate().Alpha(1f).SetDuration(1000);

            }
        }

        /// <summary>
        /// Forwards the controller event to UpdateUiVersionVisible, which moves the work onto the
        /// UI thread.
        /// </summary>
        void Controller_VersionVisibleChanged(bool isVisible) {
            UpdateUiVersionVisible(isVisible);
        }

        void HandleOnCreateAccountButtonClicked(object sender, EventArgs e) {
            Intent intent = new Intent(this.Activity, typeof(CreateAccountActivity));
            StartActivity(intent);
        }

        void HandleOnTryDemoButtonClicked(object sender, EventArgs e) {
            Intent intent = new Intent(this.Context, typeof(DataLoadingActivity));
			// NewTask together with ClearTask starts data loading in a fresh task, clearing the
			// welcome activity and anything below it from the back stack.
			intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);

            // BUNDLE_ISDEMO marks this load as a demo for DataLoadingActivity.
            intent.PutExtra(DataLoadingActivity.BUNDLE_ISDEMO, true);
            this.StartActivity (intent);
        }

        void HandleOnSignInClicked(object sender, EventArgs e) {
            Intent intent = new Intent(this.Activity, typeof(SignInActivity));
            StartActivity(intent);
        }

        /// <summary>
        /// The settings button is made visible by Logo_Click after ten taps; this handler opens the
        /// initial settings activity through the fragment's Context.
        /// </summary>
        void HandleSettingsButtonClicked(object sender, EventArgs e) {
            Intent intent = new Intent(this.Context, typeof(InitialSettingsActivity));
            this.Context.StartActivity(intent);
        }
    }
}
