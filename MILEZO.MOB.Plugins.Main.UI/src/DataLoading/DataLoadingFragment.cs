/*
 * Drives the screen shown while a signed-in or demo user's data loads, and decides what follows
 * when loading finishes or fails. OnCreate restores the screen's settings from saved state or from
 * the arguments NewInstance built. OnResume subscribes to the controller's connection-state events
 * and, depending on the current state, starts the version check and load, waits, or moves on;
 * OnPause removes that subscription and stops the controller's work. State events go to
 * HandleConnectionStateChanged, which sets IsLoading and ErrorData and hands off to the handlers
 * that navigate onward or back. Both properties redraw through UpdateUi, which picks one of three
 * layouts: loading, error or unconfirmed account, or blank.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Common;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Core.Error;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Plugins.Main.Core.DataLoading;
using MILEZO.MOB.Plugins.Main.Core.Error;
using MILEZO.MOB.Plugins.Main.Core.Launcher;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.Plugins.Main.UI.Setup;
using MILEZO.MOB.Plugins.Main.UI.Users.SignIn;
using MILEZO.MOB.Plugins.Main.UI.Users.TellMeMore;
using MILEZO.MOB.Plugins.Main.UI.Welcome;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common;
using MOB.Common.Data;
using MOB.Common.Error;
using Android.Support.V4.Content;
using MILEZO.MOB.Plugins.Main.Core;
using MILEZO.Shared.Core;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Main.UI.DataLoading
{
    public class DataLoadingFragment : BaseFragment
    {
        private MILEZOProgressBar mProgressBar;
        private ImageView mBtnSignOut;
        private MilezoButton mBtnResendConfirmation;
        private ImageView mImgStatus;
        private TextView mLblTitle;
        private TextView mLblMessage1, mLblMessage2, mLblMessage3, mLblMessage4;
        private TextView mLblLoading;

        private LeftMenuInvoker mLeftMenuInvoker = null;
        private DataLoadingController mController = null;
        private MainErrorHelper mErrorHelper = null;
        private IInputOutputHelper mInputOutputHelper;

        /// <summary>
        /// Screen mode from the arguments. Only DataLoadingActivity.BUNDLE_TYPE_NORMAL navigates
        /// onward after loading; any other value finishes the host activity.
        /// </summary>
        private int mType;
        private bool mIsDemo;
        /// <summary>
        /// Kept so a failed load can reopen the sign-in screen prefilled with the same credentials.
        /// The username is also shown in the unconfirmed-account message.
        /// </summary>
        private string mUsername;
        private string mPassword;
        /// <summary>
        /// Chooses between the "account created" and "account unconfirmed" variants of the
        /// unverified-account panel, including its icon and title.
        /// </summary>
        private bool mIsAccountCreated;
        /// <summary>
        /// When false, CheckAppVersion skips the server version lookup and starts loading data
        /// straight away.
        /// </summary>
        private bool mIsNeedCheckAppVersion;

        private bool mIsLoading;
        /// <summary>
        /// Selects the spinner layout. The setter redraws only when the value actually changes, so
        /// code that needs a redraw either way calls UpdateUi directly, as OnResume does at its
        /// end.
        /// </summary>
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUi();
                }
            }
        }

        private MobErrorData mErrorData;

        /// <summary>
        /// A non-null value selects the error layout in UpdateUi. HandleUserSignedIn sets it back
        /// to null before leaving the screen.
        /// </summary>
        public MobErrorData ErrorData
        {
            get { return mErrorData; }
            set
            {
                if (mErrorData != value)
                {
                    mErrorData = value;
                    UpdateUi();
                }
            }
        }

        /// <summary>
        /// Redraws every widget from IsLoading and mErrorData on the UI thread, so event handlers
        /// and async continuations can call it from any thread.
        /// </summary>
        private void UpdateUi()
        {
            RunOnUiThread(() =>
            {
                // Skipped unless the fragment is resumed. The setters already run in OnCreate,
                // before OnCreateView has found the widgets, and this guard keeps those early
                // calls away from null fields.
                if (IsResumed)
                {
                    // Loading layout: spinner and loading text only, with the sign-out button
                    // still visible, so the user can sign out during a load.
                    if (IsLoading)
                    {
                        mLblLoading.Visibility = ViewStates.Visible;
                        mImgStatus.Visibility = ViewStates.Gone;
                        mProgressBar.Visibility = ViewStates.Visible;
                        mLblTitle.Visibility = ViewStates.Gone;
                        mLblMessage1.Visibility = ViewStates.Gone;
                        mLblMessage2.Visibility = ViewStates.Gone;
                        mLblMessage3.Visibility = ViewStates.Gone;
                        mLblMessage4.Visibility = ViewStates.Gone;
                        mBtnResendConfirmation.Visibility = ViewStates.Gone;
                        mBtnSignOut.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        mLblLoading.Visibility = ViewStates.Gone;
                        mProgressBar.Visibility = ViewStates.Gone;

                        // Error layout. MainErrorHelper splits the code into platform, plugin and
                        // error parts. Only the mobile platform, plugin 2 and
                        // DataLoadingUserUnverified together get the unconfirmed-account panel
                        // with the resend button.
                        if (mErrorData != null)
                        {
                            PlatformType platformType = mErrorHelper.GetPlatformType(mErrorData.Code);
                            int pluginType = mErrorHelper.GetPlugin(mErrorData.Code);
                            int errorType = mErrorHelper.GetError(mErrorData.Code);

                            if (platformType == PlatformType.Mobile &&
                                pluginType == 2 &&
                                errorType == (int)CoreErrorCode.DataLoadingUserUnverified)
                            {
                                mBtnResendConfirmation.Visibility = ViewStates.Visible;

                                mLblTitle.Visibility = ViewStates.Visible;
                                mImgStatus.Visibility = ViewStates.Visible;

                                // The first two messages (email sent, then the username) appear
                                // only right after the account was created; the other two always
                                // show in this panel.
                                mLblMessage1.Visibility = mIsAccountCreated ? ViewStates.Visible : ViewStates.Gone;
                                mLblMessage2.Visibility = mIsAccountCreated ? ViewStates.Visible : ViewStates.Gone;
                                mLblMessage3.Visibility = ViewStates.Visible;
                                mLblMessage4.Visibility = ViewStates.Visible;

                                mImgStatus.SetImageResource(mIsAccountCreated ? Resource.Drawable.ico_account_success : Resource.Drawable.ico_account_warning);
                                mLblTitle.Text = mIsAccountCreated ? MainStrings.DataLoading_AccountCreated : MainStrings.DataLoading_AccountUnconfirmed;
                            }
                            else
                            {
                                mLblTitle.Text = mErrorData.Message;
                            }

                            // Sign-out stays visible in both error variants, so the user has a way
                            // out other than the alert.
                            mBtnSignOut.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            // Neither loading nor in error: everything is hidden, including
                            // sign-out.
                            mBtnSignOut.Visibility = ViewStates.Gone;

                            mBtnResendConfirmation.Visibility = ViewStates.Gone;
                            mImgStatus.Visibility = ViewStates.Gone;
                            mLblTitle.Visibility = ViewStates.Gone;
                            mLblMessage1.Visibility = ViewStates.Gone;
                            mLblMessage2.Visibility = ViewStates.Gone;
                            mLblMessage3.Visibility = ViewStates.Gone;
                            mLblMessage4.Visibility = ViewStates.Gone;
                        }
                    }
                }
            });
        }

        public DataLoadingFragment()
        {
        }

        /// <summary>
        /// Packs the screen's settings into the fragment arguments, which OnCreate reads on first
        /// creation. These keys differ from the saved-state keys in OnSaveInstanceState, so each
        /// key must change together with the line in OnCreate that reads it. IsLoading always
        /// starts as false.
        /// </summary>
        public static DataLoadingFragment NewInstance(int type, bool isdemo, string username, string password, bool isAccountCreated, bool isNeedCheckAppVersion)
        {
            var fragment = new DataLoadingFragment();
            var bundle = new Bundle();
            bundle.PutBoolean("IsLoading", false);
            bundle.PutInt("type", type);
            bundle.PutBoolean("isdemo", isdemo);
            bundle.PutString("username", username);
            bundle.PutString("password", password);
            bundle.PutBoolean("isAccountCreated", isAccountCreated);
            bundle.PutBoolean("isNeedCheckAppVersion", isNeedCheckAppVersion);
            fragment.Arguments = bundle;

            return fragment;
        }

        /// <summary>
        /// Saves the same values under the m-prefixed keys that the savedInstanceState branch of
        /// OnCreate reads back. ErrorData is not saved, so a recreated fragment starts without the
        /// error layout.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutInt("mType", mType);
            outState.PutBoolean("mIsDemo", mIsDemo);
            outState.PutString("mUsername", mUsername);
            outState.PutString("mPassword", mPassword);
            outState.PutBoolean("mIsAccountCreated", mIsAccountCreated);
            outState.PutBoolean("mIsNeedCheckAppVersion", mIsNeedCheckAppVersion);
        }


        /// <summary>
        /// Resolves the controller and helpers from the container, then restores settings. Saved
        /// state wins over the arguments, so a recreated fragment keeps its loading flag instead of
        /// the initial false.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mInputOutputHelper = AppState.Instance.Container.GetInstance<IInputOutputHelper>();
            mLeftMenuInvoker = AppState.Instance.Container.GetInstance<LeftMenuInvoker>();
            mController = AppState.Instance.Container.GetInstance<DataLoadingController>();
            mErrorHelper = new MainErrorHelper();

            if (savedInstanceState != null)
            {
                IsLoading = savedInstanceState.GetBoolean("IsLoading");
                mType = savedInstanceState.GetInt("mType");
                mIsDemo = savedInstanceState.GetBoolean("mIsDemo");
                mUsername = savedInstanceState.GetString("mUsername");
                mPassword = savedInstanceState.GetString("mPassword");
                mIsAccountCreated = savedInstanceState.GetBoolean("mIsAccountCreated");
                mIsNeedCheckAppVersion = savedInstanceState.GetBoolean("mIsNeedCheckAppVersion");
            }
            else
            {
                IsLoading = Arguments.GetBoolean("IsLoading");
                mType = Arguments.GetInt("type");
                mIsDemo = Arguments.GetBoolean("isdemo");
                mUsername = Arguments.GetString("username");
                mPassword = Arguments.GetString("password");
                mIsAccountCreated = Arguments.GetBoolean("isAccountCreated");
                mIsNeedCheckAppVersion = Arguments.GetBoolean("isNeedCheckAppVersion");
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
        }

        public override void OnDetach()
        {
            base.OnDetach();
        }

        /// <summary>
        /// Finds every widget, hides the status panel and fills in the message texts once.
        /// mUsername is already set here, because OnCreate runs before OnCreateView.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_dataloading, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.dataloading_progressbar);
            mLblTitle = view.FindViewById<TextView>(Resource.Id.dataloading_lbl_title);
            mImgStatus = view.FindViewById<ImageView>(Resource.Id.dataloading_img_status);
            mLblMessage1 = view.FindViewById<TextView>(Resource.Id.dataloading_lbl_message1);
            mLblMessage2 = view.FindViewById<TextView>(Resource.Id.dataloading_lbl_message2);
            mLblMessage3 = view.FindViewById<TextView>(Resource.Id.dataloading_lbl_message3);
            mLblMessage4 = view.FindViewById<TextView>(Resource.Id.dataloading_lbl_message4);
            mLblLoading = view.FindViewById<TextView>(Resource.Id.dataloading_lbl_loading);
            mBtnSignOut = view.FindViewById<ImageView>(Resource.Id.dataloading_btn_signout);
            mBtnResendConfirmation = view.FindViewById<MilezoButton>(Resource.Id.dataloading_btn_resendconfirmation);

            // Everything starts hidden; UpdateUi decides which parts to show once the fragment has
            // resumed.
            mLblTitle.Visibility = ViewStates.Gone;
            mLblLoading.Visibility = ViewStates.Gone;
            mLblMessage1.Visibility = ViewStates.Gone;
            mLblMessage2.Visibility = ViewStates.Gone;
            mLblMessage3.Visibility = ViewStates.Gone;
            mLblMessage4.Visibility = ViewStates.Gone;
            mBtnResendConfirmation.Visibility = ViewStates.Gone;
            // These texts never change afterwards. UpdateUi only toggles their visibility and sets
            // the title and icon.
            mLblMessage1.Text = MainStrings.DataLoading_EmailSend;
            mLblMessage2.Text = mUsername;
            mLblMessage3.Text = string.Format(MainStrings.DataLoading_ConfirmYourAccount, AppConstants.APP_NAME);
            mLblMessage4.Text = MainStrings.DataLoading_EmailInSpamFolder;
            // Tints the status icon and the sign-out icon with the color10 resource.
            mImgStatus.SetColorFilter(new Color(ContextCompat.GetColor(Activity, Resource.Color.color10)));
            mBtnSignOut.SetColorFilter(new Color(ContextCompat.GetColor(Activity, Resource.Color.color10)));
            mLblLoading.Text = Strings.App_Loading;
            mBtnResendConfirmation.Text = MainStrings.DataLoading_ResendConfirmation;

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
        }

        /// <summary>
        /// Each resume rebuilds the link to the controller: click handlers, Initialize and the
        /// state subscription. OnPause undoes all of them, so handlers are never attached twice
        /// across pause and resume. The method is async void, so code after an await runs after
        /// OnResume has already returned.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            mBtnSignOut.Click += BtnSignOut_Click;
            mBtnResendConfirmation.Click += BtnResendConfirmation_Click;
            mController.Initialize();
            mController.ConnectionStateChanged += Controller_ConnectionStateChanged;

            // Resumes from whatever connection state the controller is in. Only Idle and
            // PreDataLoadingIdle start a new load; states in progress just show the spinner and wait
            // for events.
            if (mController.IsSignIn)
            {
                switch (mController.ConnectionState)
                {
                    case ConnectionStateType.Idle:
                    case ConnectionStateType.PreDataLoadingIdle:
                        IsLoading = true;
                        CheckAppVersion();
                        break;
                    case ConnectionStateType.Connecting:
                    case ConnectionStateType.PreDataLoading:
                    case ConnectionStateType.Initialize:
                    case ConnectionStateType.Disconnecting:
                        IsLoading = true;
                        break;
                    case ConnectionStateType.ConnectedOffline:
                    case ConnectionStateType.DataLoading:
                    case ConnectionStateType.ConnectedOnline:
                        HandleUserSignedIn();
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Not signed in. In demo mode TryDemo is awaited; on success nothing more happens
                // here and the screen follows the controller's state events. On failure the
                // spinner is cleared and the user goes back once the alert is dismissed.
                if (mIsDemo)
                {
                    IsLoading = true;

                    var result = await mController.TryDemo();
                    if (result.HasError)
                    {
                        IsLoading = false;

                        CreateAndShowAlert(Strings.App_Error_Title, result.ErrData.Message, Strings.App_OK, null, null, null, null, null, (object obj, DialogDismissEventArgs e) =>
                        {
                            HandleReturnPreviousScreen();
                        });
                    }
                }
                else
                {
                    // Neither signed in nor in demo mode: restart at the welcome screen in a
                    // cleared task.
                    var intent = new Intent(Activity, typeof(MILEZO.MOB.Plugins.Main.UI.Welcome.WelcomeActivity));
                    intent.AddFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
                    StartActivity(intent);
                }
            }

            // Redraws in every case, because the setters above redraw only on a change and
            // IsLoading may already hold the value assigned.
            UpdateUi();
        }

        /// <summary>
        /// Mirror of OnResume. Unsubscribing first keeps state events raised by the shutdown steps
        /// below from reaching this paused fragment. After that the profile timer is stopped,
        /// pending requests are cancelled and the controller is uninitialized.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();

            mController.ConnectionStateChanged -= Controller_ConnectionStateChanged;
            mController.StopUserProfileTimer();
            mController.CancelAllRequests();
            mController.Uninitialize();

            mBtnSignOut.Click -= BtnSignOut_Click;
            mBtnResendConfirmation.Click -= BtnResendConfirmation_Click;
        }

        /// <summary>
        /// Decides whether loading may begin. With the check off, or when the version lookup fails,
        /// it loads at once. An unsupported version shows an alert whose only button opens the
        /// store, and no load is started. A supported but outdated version offers the store, and
        /// LoadData runs only if that dialog is dismissed without pressing OK.
        /// </summary>
        private async void CheckAppVersion()
        {
            if (mIsNeedCheckAppVersion == true)
            {
                var result = await mController.GetClientVersion();
                if (result.IsSuccess == true)
                {
                    ClientVersionData clientVersionData = result.Data;
                    if (clientVersionData.IsSupportedVersion == false)
                    {
                        EventHandler<Android.Content.DialogClickEventArgs> okEvent = (object obj, Android.Content.DialogClickEventArgs e) =>
                        {
                            ShowPlayStoreScreen();
                        };
                        CreateAndShowAlert(Strings.App_Error_Title, string.Format(MainStrings.Version_Obsolete, AppConstants.APP_NAME), Strings.App_OK, okEvent, null, null, null, null, null);
                    }
                    else if (clientVersionData.IsLatestVersion == false)
                    {
                        // Set by OK so that the dismiss handler can tell the two cases apart;
                        // Android raises dismiss after a button closes the dialog as well.
                        bool isUserGoToPlayStore = false;
                        EventHandler<Android.Content.DialogClickEventArgs> okEvent = (object obj, Android.Content.DialogClickEventArgs e) =>
                        {
                            isUserGoToPlayStore = true;
                            ShowPlayStoreScreen();
                        };
                        EventHandler<DialogDismissEventArgs> cancelEvent = async (object obj, DialogDismissEventArgs e) =>
                        {
                            if (isUserGoToPlayStore == false)
                            {
                                await mController.LoadData();
                            }
                        };
                        CreateAndShowAlert(Strings.App_Warning_Title, string.Format(MainStrings.Version_NotLatest, AppConstants.APP_NAME), Strings.App_OK, okEvent, Strings.App_Cancel, null, null, null, cancelEvent);
                    }
                    else
                    {
                        await mController.LoadData();
                    }
                }
                else
                {
                    await mController.LoadData();
                }
            }
            else
            {
                await mController.LoadData();
            }
        }

        /// <summary>
        /// Opens this package's store listing through the store app's URI scheme. If no app handles
        /// that scheme, the resulting ActivityNotFoundException falls back to the same listing as a
        /// web page.
        /// </summary>
        private void ShowPlayStoreScreen()
        {
            string appPackageName = Activity.PackageName; // getPackageName() from Context or Activity object
            try
            {
                StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + appPackageName)));
            }
            catch (Android.Content.ActivityNotFoundException)
            {
                StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=" + appPackageName)));
            }
        }

        /// <summary>
        /// Shows the spinner while the request runs, then shows a confirmation or the error
        /// message. A result that is neither success nor error shows no alert. ErrorData is left
        /// untouched, so clearing IsLoading brings the unconfirmed-account panel back.
        /// </summary>
        private async void BtnResendConfirmation_Click(object sender, EventArgs e)
        {
            IsLoading = true;

            var updateResult = await mController.ResendNotificationEmail();

            if (updateResult.IsSuccess == true)
            {
                CreateAndShowAlert(Strings.App_Info, MainStrings.UserProfile_ConfirmationEmailSentMessage, Strings.App_OK, null, null, null, null, null, null);
            }
            else if (updateResult.HasError == true)
            {
                CreateAndShowAlert(Strings.App_Error_Title, updateResult.ErrData.Message, Strings.App_OK, null, null, null, null, null, null);
            }

            IsLoading = false;
        }

        /// <summary>
        /// Stops the profile timer and pending requests before signing out. This handler changes no
        /// UI itself.
        /// </summary>
        private void BtnSignOut_Click(object sender, EventArgs e)
        {
            mController.StopUserProfileTimer();
            mController.CancelAllRequests();
            mController.SignOut();
        }

        /// <summary>
        /// Passes the new state's name and the transition's result on to
        /// HandleConnectionStateChanged.
        /// </summary>
        private void Controller_ConnectionStateChanged(object sender, StateChangedEventArgs e)
        {
            HandleConnectionStateChanged(e.NewState.Name, e.Reason.TransitionResult);
        }

        /// <summary>
        /// Maps controller states to UI. DataLoading and Disconnecting leave the loading
        /// flag as it is, and every other state not listed shows the spinner.
        /// </summary>
        private void HandleConnectionStateChanged(ConnectionStateType state, MilezoEventArgs e)
        {
            switch (state)
            {
                // Idle ends the attempt: go back, with an alert first if it ended in error.
                case ConnectionStateType.Idle:
                    IsLoading = false;
                    HandleIdleState(e);
                    break;
                // PreDataLoadingIdle carries the result of the load in e.
                case ConnectionStateType.PreDataLoadingIdle:
                    IsLoading = false;
                    HandleDataLoading(e);
                    break;
                case ConnectionStateType.ConnectedOffline:
                case ConnectionStateType.ConnectedOnline:
                // Connected states, including DemoOnline, leave the screen; the spinner flag is
                // cleared only after navigation has started.
                case ConnectionStateType.DemoOnline:
                    HandleUserSignedIn();
                    IsLoading = false;
                    break;
                case ConnectionStateType.DataLoading:
                case ConnectionStateType.Disconnecting:
                    break;
                default:
                    IsLoading = true;
                    break;
            }
        }

        /// <summary>
        /// Runs on the UI thread because it shows a dialog. With an error it sets ErrorData, shows
        /// the error code and message together, and goes back to the previous screen on OK. Without
        /// an error it goes back at once.
        /// </summary>
        private void HandleIdleState(MilezoEventArgs e)
        {
            RunOnUiThread(() =>
            {
                if (e.HasError == true)
                {
                    string message = e.ErrData.StrCode + " " + e.ErrData.Message;
                    ErrorData = e.ErrData;
                    CreateAndShowAlert(MainStrings.DataLoading_DataLoadingFailedTitle, message, Strings.App_OK, (object obj, Android.Content.DialogClickEventArgs okEvent) =>
                    {
                        HandleReturnPreviousScreen();
                    }, null, null, null, null, null);
                }
                else
                {
                    HandleReturnPreviousScreen();
                }
            });
        }

        /// <summary>
        /// Maps the load result: success, and any result not listed, continue as signed in. An
        /// error goes to HandleUserSignInError. A cancellation does nothing and leaves the screen
        /// as the caller left it after setting IsLoading to false.
        /// </summary>
        private void HandleDataLoading(MilezoEventArgs e)
        {
            RunOnUiThread(() =>
            {
                switch (e.State)
                {
                    case ResultState.Success:
                        HandleUserSignedIn();
                        break;
                    case ResultState.Error:
                        HandleUserSignInError(e.ErrData);
                        break;
                    case ResultState.Cancelled:
                        break;
                    default:
                        HandleUserSignedIn();
                        break;
                }
            });
        }

        /// <summary>
        /// Leaves the screen once the user is signed in and essential data is loaded. If either
        /// condition is missing, or the fragment is not resumed, nothing happens.
        /// </summary>
        private void HandleUserSignedIn()
        {
            RunOnUiThread(async () =>
            {
                if (IsResumed == true)
                {
                    // Clearing ErrorData hides any error panel before navigation starts.
                    ErrorData = null;

                    IMilezoAppService milezoApp = AppState.Instance.Container.GetInstance<IMilezoAppService>();
                    MILEZOUserManager userManager = AppState.Instance.Container.GetInstance<MILEZOUserManager>();
                    ApplicationSettings appSettings = AppState.Instance.Container.GetInstance<ApplicationSettings>();

                    if (userManager.IsSignIn == true &&
                        appSettings.EssentialDataLoaded == true)
                    {
                        // The screen is left once: ConnectedOffline and ConnectedOnline follow each
                        // other, and a second pass would open the start screen again after the
                        // awaited menu lookup, over "tell me more" and from a detached fragment.
                        mController.ConnectionStateChanged -= Controller_ConnectionStateChanged;
                        // Normal mode. With no farm selected, farm setup opens in a fresh task;
                        // otherwise the left menu's default item is shown.
                        if (mType == DataLoadingActivity.BUNDLE_TYPE_NORMAL)
                        {
                            if (milezoApp.HasSelectedFarm == false)
                            {
                                var intent = new Intent(Activity, typeof(MILEZO.MOB.Plugins.Main.UI.Setup.FarmSetupActivity));
                                intent.AddFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
                                StartActivity(intent);
                            }
                            else
                            {
                                await mLeftMenuInvoker.ShowDefaultItem(this.Context);
                            }

                            // After that, a non-demo user with no gender set gets the TellMeMore
                            // screen on top of whichever screen was just opened.
                            var user = userManager.GetCurrentUser();
                            if (user != null)
                            {
                                if (user.Gender == null && appSettings.IsDemo == false)
                                {
                                    var intent = new Intent(Activity, typeof(MILEZO.MOB.Plugins.Main.UI.Users.TellMeMore.TellMeMoreActivity));
                                    StartActivity(intent);
                                }
                            }
                        }
                        else
                        {
                            // Any other mode finishes the host activity, which returns to whatever
                            // started it.
                            Activity.Finish();
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Records the error for UpdateUi, then branches. The unverified-account error (mobile
        /// platform, plugin 2) keeps the user on this screen with its panel and starts the
        /// controller's user profile timer. Every other error shows the code and message, and goes
        /// back to the previous screen when the alert is dismissed.
        /// </summary>
        private void HandleUserSignInError(MobErrorData errorData)
        {

            ErrorData = errorData;
            PlatformType platformType = mErrorHelper.GetPlatformType(errorData.Code);
            int pluginType = mErrorHelper.GetPlugin(errorData.Code);
            int errorType = mErrorHelper.GetError(errorData.Code);

            if (platformType == PlatformType.Mobile && pluginType == 2)
            {
                if (errorType == (int)CoreErrorCode.DataLoadingUserUnverified)
                {
                    mController.StartUserProfileTimer();
                }
                else
                {
                    string message = errorData.StrCode + " " + errorData.Message;
                    CreateAndShowAlert(MainStrings.DataLoading_DataLoadingFailedTitle, message, Strings.App_OK, null, null, null, null, null, (object obj, DialogDismissEventArgs e) =>
                       {
                           HandleReturnPreviousScreen();
                       });
                }
            }
            else
            {
                string message = errorData.StrCode + " " + errorData.Message;
                CreateAndShowAlert(MainStrings.DataLoading_DataLoadingFailedTitle, message, Strings.App_OK, null, null, null, null, null, (object obj, DialogDismissEventArgs e) =>
                   {
                       HandleReturnPreviousScreen();
                   });
            }
        }

        /// <summary>
        /// Rebuilds the back stack from scratch. The welcome screen clears the task, and outside
        /// demo mode the sign-in screen is stacked on top of it, prefilled with the stored username
        /// and password. It uses the application context, so it does not need the fragment's
        /// activity.
        /// </summary>
        private void HandleReturnPreviousScreen()
        {
            List<Intent> intents = new List<Intent>();

            Intent intent = new Intent(AppState.Instance.Application, typeof(MILEZO.MOB.Plugins.Main.UI.Welcome.WelcomeActivity));
            intent.AddFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
            intents.Add(intent);

            if (mIsDemo == false)
            {
                intent = new Intent(AppState.Instance.Application, typeof(MILEZO.MOB.Plugins.Main.UI.Users.SignIn.SignInActivity));
                intent.PutExtra(SignInActivity.BUNDLE_USERNAME, mUsername);
                intent.PutExtra(SignInActivity.BUNDLE_PASSWORD, mPassword);
                intents.Add(intent);
            }

            AppState.Instance.Application.StartActivities(intents.ToArray());
        }
    }

}
