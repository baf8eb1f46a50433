/*
 * Shows the user's profile properties in an editable list, loads the profile through
 * TellMeMoreController on first resume, and saves it through the same controller from the Save
 * menu item or the Skip button. The user model, per-property view states, scroll offsets and
 * first-load flag go into the saved-instance bundle and come back in OnCreate; the controller
 * turns the model into a string and back. Adapter and button events are attached in OnResume and
 * detached in OnPause, which also cancels controller requests. Tapping the gender row opens an
 * EnumInputDialog, whose confirm callback writes the chosen value back through the adapter.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Users.TellMeMore;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Inputs;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Widget;
using System.Linq;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Main.UI.Setup;
using MILEZO.Shared.Core.Enums;
using MILEZO.MOB.Data.Property;
using MOB.Common.Error;

namespace MILEZO.MOB.Plugins.Main.UI.Users.TellMeMore
{
    public class TellMeMoreFragment : ActionBarFragment, IEnumInputDialogListener
    {
        #region Controls

        private MILEZOProgressBar mProgressBar;
        private Android.Support.V7.Widget.RecyclerView mRecyclerView;
        private MilezoButton mBtnSkip;
        private TellMeMoreAdapter mAdapter;

        #endregion

        #region Members

        private IMenuItem mMenuSave;
        /// <summary>
        /// Stays -1 until OnSaveInstanceState records real offsets; the values are applied to the
        /// list in OnCreateView.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;
        /// <summary>
        /// True on a fresh instance through the NewInstance arguments. It stays true while a
        /// profile load is cancelled, so the next resume tries again.
        /// </summary>
        private bool mIsFirstLoad;
        private bool mIsLoading;
        private bool mIsDirty;

        /// <summary>
        /// Editing state per property, shared with the adapter. OnOptionsItemSelected reads errors
        /// from it before saving.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;
        private ApplicationSettings mAppSettings;
        private TellMeMoreController mController;
        private ModelData<User> mUserData;

        #endregion

        #region Overrides

        public override bool CanPrevious
        {
            get { return false; }
        }

        #endregion

        #region Properties

        public bool IsLoading
        {
            get { return mIsLoading; }

            set
            {
                // The progress bar is only updated when the value actually changes.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiIsLoading();
                }
            }
        }

        private bool IsDirty
        {
            get { return mIsDirty; }

            set
            {
                // Set to true only by HandlePropertyIsDirty; this enables the Save menu item.
                mIsDirty = value;
                UpdateUiMenuSave();
            }
        }

        public ModelData<User> UserData
        {
            get
            {
                return mUserData;
            }

            set
            {
                // A reference comparison, so assigning the same model instance does not refresh
                // the list.
                if (mUserData != value)
                {
                    mUserData = value;

                    UpdateUiData();
                }
            }
        }

        #endregion

        #region Update UI

        protected void UpdateUiData()
        {
            // Posted to the UI thread because callers may run after an await. It does nothing
            // while the fragment is not resumed or has no adapter yet; OnResume calls it again, so
            // the data still reaches the list.
            RunOnUiThread(() =>
            {
                if (IsResumed && mAdapter != null)
                {
                    mAdapter.Datas = mUserData;
                }
            });
        }

        protected void UpdateUiIsLoading()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        private void UpdateUiMenuSave()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mMenuSave != null)
                {
                    mMenuSave.SetEnabled(IsDirty);
                }
            });
        }

        #endregion

        #region New

        public static TellMeMoreFragment NewInstance()
        {
            TellMeMoreFragment fragment = new TellMeMoreFragment();
            Bundle args = new Bundle();
            // Makes the first OnCreate read the first-load flag as true, which triggers the
            // profile load in OnResume.
            args.PutBoolean("mIsFirstLoad", true);
            fragment.Arguments = args;
            return fragment;
        }

        #endregion

        #region Android Methods

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Check for empty controllers (happens when dialog are shown)
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);

            // Update loading state
            outState.PutBoolean("IsLoading", IsLoading);

            // User data
            outState.PutString("User", mController.SaveInstanceState(mUserData.Model));

            // ViewStates
            mViewStates = mAdapter.ViewStates;
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ActionBarTitle = MainStrings.TellMeMore_Title; ;

            // Dependency injector
            mAppSettings = AppState.Instance.Container.GetInstance<ApplicationSettings>();
            mController = AppState.Instance.Container.GetInstance<TellMeMoreController>();

            if (savedInstanceState != null)
            {
                // We're being re-initialized; restore the state
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");

                // Update loading state
                IsLoading = false;

                // User data
                mUserData = mController.RestoreInstance(savedInstanceState.GetString("User"));

                // ViewStates
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                // We're being initialized for the first time
                mIsFirstLoad = Arguments.GetBoolean("mIsFirstLoad");
                mUserData = new ModelData<User>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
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

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_userdetail, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.userdetail_progressbar);
            mRecyclerView = view.FindViewById<Android.Support.V7.Widget.RecyclerView>(Resource.Id.userdetail_recyclerview);
            mBtnSkip = view.FindViewById<MilezoButton>(Resource.Id.userdetail_btn_skip);
            mBtnSkip.Text = MainStrings.UserDetail_SkipButton;

            // The adapter is built from the current model and view states, so restored data and
            // edit states appear after recreation.
            mAdapter = new TellMeMoreAdapter(mUserData);
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new Android.Support.V7.Widget.LinearLayoutManager(Activity, Android.Support.V7.Widget.LinearLayoutManager.Vertical, false));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            HasOptionsMenu = true;

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        /// <summary>
        /// async void: the profile load is awaited before the data and loading state are pushed to
        /// the UI.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            // UI Events
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.RowClicked += HandleRowClicked;
            mBtnSkip.Click += BtnSkip_Click;

            // Get data if first load
            if (mIsFirstLoad)
            {
                await GetOwnUserProfile();
            }

            UpdateUiData();
            UpdateUiIsLoading();
        }

        public override void OnPause()
        {
            base.OnPause();

            // UI Events
            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.RowClicked -= HandleRowClicked;
            mBtnSkip.Click -= BtnSkip_Click;

            // Stops pending loads or saves; their results come back with a cancelled state.
            mController.CancelAllRequests();

            HideSoftKeyboard(this.View);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_userdetail, menu);

            // The menu item is kept so that UpdateUiMenuSave can enable it. The call below applies
            // the dirty state as it is when the menu is built.
            mMenuSave = menu.FindItem(Resource.Id.user_detail_menu_save);
            mMenuSave.SetTitle(Strings.App_Save);

            UpdateUiMenuSave();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                // Saving is blocked by the first view state that has an error, in dictionary
                // enumeration order; only that error's message is shown.
                var firstError = mViewStates.Where(vs => vs.Value.HasError)
                    .Select(vs => vs.Value.ErrorInfo)
                    .FirstOrDefault();

                if (firstError != null)
                {
                    this.CreateAndShowAlert(Strings.App_Error_Title, firstError.Message, Strings.App_OK);
                    return true;
                }
                else
                {
                    // Not awaited; the outcome is handled inside SetData through HandleSetData.
                    SetData();
                }
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        #endregion

        #region EventHandler

        private void HandleGenderProperty(int position)
        {
            // First hide softkeyboard
            HideSoftKeyboard(View);

            // The dialog receives the property's current integer value, its enum list and the row
            // position. Targeting this fragment routes the confirm click back to
            // EnumInputDialogPositiveClick with that position.
            var enumProperty = mUserData.Properties.Where(p => p.Metadata.Id == MILEZO.MOB.Data.Users.Property.GenderProperty.METADATA_ID).FirstOrDefault();

            if (enumProperty != null)
            {
                var enumObject = enumProperty as BaseTypeEnumObjProperty<User, UserGender>;

                var alert = EnumInputDialog.NewInstance(enumObject.EnumIntValue, enumObject.Enums, position,
                    enumProperty.Metadata.DisplayName, MILEZO.MOB.Core.Resources.Strings.App_OK, MILEZO.MOB.Core.Resources.Strings.App_Cancel);
                alert.SetTargetFragment(this, 0);
                alert.Show(FragmentManager, "Enum");
            }
        }

        private void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            IsDirty = true;
        }

        private void HandleRowClicked(int position, ViewType viewType, IObjProperty property)
        {
            // Only the gender row reacts to clicks; other rows are edited in place.
            if (property.Metadata.Id == MILEZO.MOB.Data.Users.Property.GenderProperty.METADATA_ID)
            {
                HandleGenderProperty(position);
            }
        }

        /// <summary>
        /// The profile save is awaited before farm setup opens, so leaving the screen does not
        /// cancel it.
        /// </summary>
        private async void BtnSkip_Click(object sender, System.EventArgs e)
        {
            // Error results are not cancelled, so FarmSetupActivity also opens after a failed
            // save, once the error alert has been shown.
            var result = await SetData();

            if (!result.IsCancelled)
            {
                var intent = new Intent(Activity, typeof(FarmSetupActivity));
                StartActivity(intent);
            }
        }

        #endregion

        #region Private Methods

        private async System.Threading.Tasks.Task GetOwnUserProfile()
        {
            IsLoading = true;

            // Trace: a cancelled load leaves mIsFirstLoad true, so the next OnResume loads again.
            // A success or an error sets it to false.
            var result = await mController.GetData();
            HandleOnGetOwnUserProfile(result);

            // Set first load to false unless the request was cancelled
            mIsFirstLoad = result.IsCancelled;

            IsLoading = false;
        }

        private void HandleOnGetOwnUserProfile(MilezoEventArgs<ModelData<User>> e)
        {
            RunOnUiThread(() =>
            {
                switch (e.State)
                {
                    case global::MOB.Common.Data.ResultState.Success:
                        // Assigns the field directly, bypassing the UserData setter, and then
                        // pushes the model to the adapter explicitly.
                        mUserData = e.Data;
                        UpdateUiData();
                        break;

                    case global::MOB.Common.Data.ResultState.Cancelled:
                        break;

                    case global::MOB.Common.Data.ResultState.Error:
                        this.CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                        break;
                }
            });
        }

        #endregion

        #region IEnumInputDialogListener

        public void EnumInputDialogPositiveClick(int position, int value)
        {
            // The position from the dialog identifies which row's enum property receives the
            // chosen value.
            mAdapter.UpdateEnumProperty(position, value);
        }

        public void EnumInputDialogNegativeClick(int position)
        {

        }

        /// <summary>
        /// The result is handled here and also returned, so Skip can wait for the save.
        /// </summary>
        private async System.Threading.Tasks.Task<MilezoEventArgs> SetData()
        {
            // The loading indicator covers the whole save, including the result handling below.
            IsLoading = true;

            var e = await mController.SetData(mUserData);
            HandleSetData(e);

            IsLoading = false;
            return e;
        }

        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    // Switch back to PreviousActivity
                    if (Activity != null)
                    {
                        Activity.SetResult(Android.App.Result.Ok, new Intent());
                        Activity.Finish();
                    }
                    break;

                case global::MOB.Common.Data.ResultState.Cancelled:
                    break;

                case global::MOB.Common.Data.ResultState.Error:
                    this.CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message, MILEZO.MOB.Core.Resources.Strings.App_OK);
                    break;
            }
        }

        #endregion

    }
}
