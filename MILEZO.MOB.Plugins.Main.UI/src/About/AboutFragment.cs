using System;

using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;


using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.Plugins.Main.UI.Policy;
using MILEZO.MOB.Plugins.Main.UI.Email;

using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Main.Core.About;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Helper;
using MOB.Common.Data;
using MILEZO.MOB.Common.Plugins;
using MILEZO.Shared.Core.Error;
using MILEZO.MOB.Plugins.Main.Core.Error;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Main.UI.About
{
    public class AboutFragment : SlideOutFragment
    {
        private LeftNavigationMenu mLeftMenuView;

        private MILEZOProgressBar mProgressBar;
        private TextView mClientVersion;
        private TextView mServerVersion;
        private TextView mCopyright;
        private RelativeLayout mTermsOfUseRow;
        private RelativeLayout mPrivacyPolicyRow;
        private RelativeLayout mEmailSupportRow;

        private ApplicationSettings mAppSettings;
        private AboutController mController;

        /// <summary>
        /// Backing field for IsLoading; it is saved in OnSaveInstanceState and restored in
        /// OnCreate.
        /// </summary>
        private bool mIsLoading;
        private AboutData mAboutData;

        /// <summary>
        /// Setting a new value redraws the progress bar; assigning the current value does nothing.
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
                }
            }
        }

        public AboutData AboutData
        {
            get { return mAboutData; }
            // The view refresh runs only when the new value differs by !=, so assigning the same
            // object again does not redraw.
            set { if (mAboutData != value) { mAboutData = value; UpdateUiData(); } }
        }

        protected void UpdateUiIsLoading()
        {
            RunOnUiThread(() =>
            {
                // Views are touched only while the fragment is resumed, because they stay null
                // until OnCreateView assigns them; the IsLoading restore in OnCreate reaches this
                // point before the fragment is resumed.
                if (IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        protected void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mClientVersion.Text = AboutData.ClientVersion;
                    mServerVersion.Text = AboutData.ServerVersion;
                    mCopyright.Text = String.Format("{0} {1}", AboutData.Copyright, AboutData.AllRightReserved);
                }
            });
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // The key must match the one read back in OnCreate.
            outState.PutBoolean("IsLoading", IsLoading);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ActionBarTitle = MainStrings.About_Title;

            // OnResume, OnPause and OnDestroy all use mController, so it has to be set here before
            // any of them run.
            mController = AppState.Instance.Container.GetInstance<AboutController>();
            mAppSettings = AppState.Instance.Container.GetInstance<ApplicationSettings>();

            if (savedInstanceState != null)
            {
                IsLoading = savedInstanceState.GetBoolean("IsLoading");
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            // Cancels any requests the controller still has pending when the fragment is
            // destroyed.
            mController.CancelAllRequests();
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
        }

        public override void OnDetach()
        {
            base.OnDetach();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = inflater.Inflate(Resource.Layout.fragment_about, null);

            mProgressBar = rootView.FindViewById<MILEZOProgressBar>(Resource.Id.about_progresbar);

            var emailSupport = rootView.FindViewById<TextView>(Resource.Id.about_emailsupport);
            emailSupport.Text = MainStrings.About_EmailSupport;
            mEmailSupportRow = rootView.FindViewById<RelativeLayout>(Resource.Id.about_emailsupport_row);

            var termsOfUse = rootView.FindViewById<TextView>(Resource.Id.about_termsofuse);
            termsOfUse.Text = MainStrings.About_TermsOfUse;
            mTermsOfUseRow = rootView.FindViewById<RelativeLayout>(Resource.Id.about_termsofuse_row);

            var privacyPolicy = rootView.FindViewById<TextView>(Resource.Id.about_privacypolicy);
            privacyPolicy.Text = MainStrings.About_PrivacyPolicy;
            mPrivacyPolicyRow = rootView.FindViewById<RelativeLayout>(Resource.Id.about_privacypolicy_row);

            var clientVersionTitle = rootView.FindViewById<TextView>(Resource.Id.about_clientversion_title);
            clientVersionTitle.Text = MainStrings.About_ClientVersion;
            mClientVersion = rootView.FindViewById<TextView>(Resource.Id.about_clientversion);

            var serverVersionTitle = rootView.FindViewById<TextView>(Resource.Id.about_serverversion_title);
            serverVersionTitle.Text = MainStrings.About_ServerVersion;
            mServerVersion = rootView.FindViewById<TextView>(Resource.Id.about_serverversion);

            mCopyright = rootView.FindViewById<TextView>(Resource.Id.about_copyright);

            ImageView bdLogo = rootView.FindViewById<ImageView>(Resource.Id.about_bdimage);
            // The logo is hidden in the MILEZO app build and shown in every other build.
            bdLogo.Visibility = AppTypeHelper.IsMILEZOApp() ? ViewStates.Gone : ViewStates.Visible;

            return rootView;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public override async void OnResume()
        {
            base.OnResume();

            // Handlers are added here and removed in OnPause in matching pairs, so each resume
            // leaves exactly one subscription per event.
            mTermsOfUseRow.Click += HandleOnTermsOfUseRowClicked;
            mPrivacyPolicyRow.Click += HandleOnPrivacyPolicyRowClicked;
            mController.DataUpdated += HandleOnDataUpdated;
            mEmailSupportRow.Click += HandleOnEmailSupportRowClicked;


            // The progress bar is on only while GetData is awaited. GetDataFromServer then runs
            // without it, and anything the controller raises through DataUpdated reaches
            // HandleOnDataUpdated.
            IsLoading = true;
            var resultInitial = await mController.GetData();
            HandleOnGetAboutData(resultInitial);
            IsLoading = false;
            // The setter skips the refresh when the value did not change, so this call redraws the
            // progress bar in either case.
            UpdateUiIsLoading();

            await mController.GetDataFromServer();
        }

        public override void OnPause()
        {
            base.OnPause();

            mTermsOfUseRow.Click -= HandleOnTermsOfUseRowClicked;
            mPrivacyPolicyRow.Click -= HandleOnPrivacyPolicyRowClicked;
            mController.DataUpdated -= HandleOnDataUpdated;
            mEmailSupportRow.Click -= HandleOnEmailSupportRowClicked;

            // Pending controller requests are cancelled on every pause, not only on destroy.
            mController.CancelAllRequests();
        }

        private void HandleOnDataUpdated(MilezoEventArgs<AboutData> e)
        {
            HandleOnGetAboutData(e);
        }

        /// <summary>
        /// Both policy rows open PolicyActivity and differ only in the type extra.
        /// </summary>
        private void HandleOnTermsOfUseRowClicked(object sender, System.EventArgs evt)
        {
            var intent = new Intent(Context, typeof(PolicyActivity));
            intent.PutExtra(PolicyActivity.BUNDLE_TYPE, PolicyActivity.TYPE_TERMS);
            StartActivity(intent);
        }

        private void HandleOnPrivacyPolicyRowClicked(object sender, System.EventArgs evt)
        {
            var intent = new Intent(Context, typeof(PolicyActivity));
            intent.PutExtra(PolicyActivity.BUNDLE_TYPE, PolicyActivity.TYPE_PRIVACY);
            StartActivity(intent);
        }

        private void HandleOnEmailSupportRowClicked(object sender, System.EventArgs evt)
        {
            // In demo mode the row only shows an info alert and does not open email support.
            if (mAppSettings.IsDemo)
            {
                CreateAndShowAlert(Strings.App_Info, MainStrings.Not_Supported_In_Demo, Strings.App_OK);
                return;
            }

            var intent = new Intent(Activity, typeof(EmailSupportActivity));
            Activity.StartActivity(intent);
        }

        private void HandleOnGetAboutData(MilezoEventArgs<AboutData> e)
        {
            // Success replaces AboutData, which refreshes the views; Error shows the error message
            // in an alert; any other state is ignored.
            switch (e.State)
            {
                case ResultState.Success:
                    AboutData = e.Data;
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
                default:
                    break;
            }
        }

        public override View OnLeftMenuCreateView(LayoutInflater inflater)
        {
            // The menu is kept so that OnLeftMenuDestroyView can uninitialize it later.
            var menu = new LeftNavigationMenu(Context, inflater, PluginEntryType.About);
            menu.Initialize();
            mLeftMenuView = menu;
            return menu.GetLeftMenuView();
        }

        public override void OnLeftMenuDestroyView()
        {
            // The null check and reset make repeated calls harmless.
            if (mLeftMenuView != null)
            {
                mLeftMenuView.Uninitialize();
                mLeftMenuView = null;
            }
        }
    }
}
