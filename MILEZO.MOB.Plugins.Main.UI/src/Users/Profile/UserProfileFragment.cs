/*
 * Shows the signed-in user's profile. Each time the fragment resumes it loads the user model
 * through a UserProfileController, shows the profile picture and hands the model to a
 * UserProfileAdapter that lists its properties. Tapping a row is routed by property metadata id,
 * either to a separate editing activity or to an enum or language picker dialog whose target is
 * this fragment. The dialog callbacks write the chosen value into the adapter, add the property id
 * to the model's DirtyList and save through the controller. The model, loading flag and scroll
 * offsets are kept across recreation in the saved-state bundle. Event handlers are attached in
 * OnResume and detached in OnPause, which also cancels pending controller requests.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Core;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Languages;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Data.Users.Property;
using MILEZO.MOB.Plugins.Main.Core.Users.Profile;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.UI.Users.ChangeEmail;
using MILEZO.MOB.Plugins.Main.UI.Users.ChangePassword;
using MILEZO.MOB.Plugins.Main.UI.Users.ChangeName;
using MILEZO.MOB.Plugins.Main.Core.Users.Property;
using MILEZO.MOB.Plugins.Main.UI.Users.ChangeContact;
using MILEZO.MOB.Plugins.Main.UI.Users.TellMeMore;
using MILEZO.MOB.UI.Inputs;
using MILEZO.MOB.UI.Widget;


namespace MILEZO.MOB.Plugins.Main.UI.Users.Profile
{
    public class UserProfileFragment : SlideOutFragment, IEnumInputDialogListener, IObjectInputDialogListener
    {
        #region Properties

        /// <summary>
        /// Built in OnLeftMenuCreateView and kept so that OnLeftMenuDestroyView can uninitialize it
        /// and drop the reference.
        /// </summary>
        private LeftNavigationMenu mLeftMenuView;
        
        private MILEZOProgressBar mProgressBar;
        private CircleImageView mProfileImage;
        private RecyclerView mRecyclerView;
        private MilezoButton mBtnSignOut;

        private UserProfileAdapter mAdapter;
        private ApplicationSettings mAppSettings;
        private UserProfileController mController;
        /// <summary>
        /// User model on display. It stays null until a load succeeds or a saved state is restored.
        /// Its DirtyList tells the controller which property ids to save.
        /// </summary>
        private ModelData<User> mUserData;
        private bool mIsLoading;

        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                // Only a real change refreshes the progress bar, so setting the same value again
                // does nothing.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiIsLoading();
                }
            }
        }

        /// <summary>
        /// Offsets captured in OnSaveInstanceState and applied in OnCreateView. -1 means nothing
        /// has been captured yet.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        #endregion


        #region Update Ui Methods

        /// <summary>
        /// Pushes mUserData to the header image and the adapter on the UI thread. It is skipped
        /// while the fragment isn't resumed, which is why OnResume calls it again after loading.
        /// </summary>
        protected void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mUserData != null)
                    {
                        // The picture is decoded from the local file path held in this property.
                        // If the property is missing or its path is empty, the placeholder
                        // drawable is shown.
                        var pro = mUserData.Properties.FirstOrDefault(p => p.Metadata.Id == ProfileImagePathProperty.METADATA_ID);

                        if (pro != null && !string.IsNullOrEmpty(pro.Value))
                        {
                            var bm = Android.Graphics.BitmapFactory.DecodeFile(pro.Value);
                            mProfileImage.SetImageBitmap(bm);
                        }
                        else
                        {
                            mProfileImage.SetImageResource(Resource.Drawable.ico_account_unknownprofile);
                        }
                    }

                    // The adapter is given the model even when it is null, so it always reflects
                    // the current mUserData.
                    if (mAdapter != null)
                        mAdapter.Datas = mUserData;
                }
            });
        }

        /// <summary>
        /// The IsLoading setter calls this, and the setter can run from OnCreate before any view
        /// exists. The IsResumed check keeps mProgressBar from being touched then, and OnResume
        /// repeats the call.
        /// </summary>
        protected void UpdateUiIsLoading()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
            });
        }

        #endregion


        #region SlideOutFragment method

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets are read from the live list. If no view was created, the values from the
            // last restore (or -1) are saved instead.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            // The controller serializes the model to a string so it fits in the bundle. OnCreate
            // reads it back with RestoreInstance under the same "User" key.
            if (mUserData != null && mUserData.Properties != null)
                outState.PutString("User", mController.SaveInstanceState(mUserData));

            // These keys must match the ones read in OnCreate.
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ActionBarTitle = MainStrings.UserProfile_Title;

            mAppSettings = AppState.Instance.Container.GetInstance<ApplicationSettings>();
            // The controller has to be resolved before the saved model can be restored below.
            mController = AppState.Instance.Container.GetInstance<UserProfileController>();

            if (savedInstanceState != null)
            {
                if (savedInstanceState.ContainsKey("User"))
                    mUserData = mController.RestoreInstance(savedInstanceState.GetString("User"));

                // Here the setter only stores the flag, because the fragment is not resumed yet
                // and UpdateUiIsLoading skips its work.
                IsLoading = savedInstanceState.GetBoolean("IsLoading");
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var root = inflater.Inflate(Resource.Layout.fragment_userprofile, null);
            mProgressBar = root.FindViewById<MILEZOProgressBar>(Resource.Id.userprofile_progressbar);
            mProfileImage = root.FindViewById<CircleImageView>(Resource.Id.userprofile_img);
            mRecyclerView = root.FindViewById<RecyclerView>(Resource.Id.userprofile_recyclerview);

            // The adapter starts with the restored model or null. UpdateUiData assigns the freshly
            // loaded model later.
            mAdapter = new UserProfileAdapter(mUserData);
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            // The stored offsets are applied by shifting the child views by those amounts.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            mBtnSignOut = root.FindViewById<MilezoButton>(Resource.Id.userprofile_btn_signout);
            mBtnSignOut.Text = MainStrings.UserProfile_SignOut;
            return root;
        }

        /// <summary>
        /// The method is async void because the lifecycle override cannot return a Task. Handlers
        /// are attached before the load. The two UI updates after the await repaint with whatever
        /// the load produced and with the final loading state.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();
            mAdapter.RowClicked += HandleRowClicked;
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mBtnSignOut.Click += HandleSignOutButtonClicked;

            await GetOwnUserProfile();

            UpdateUiData();
            UpdateUiIsLoading();
        }

        public override void OnPause()
        {
            // Mirrors OnResume: every handler added there is removed here, so repeated resumes
            // don't stack duplicate subscriptions.
            base.OnPause();
            mAdapter.RowClicked -= HandleRowClicked;
            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mBtnSignOut.Click -= HandleSignOutButtonClicked;
            mController.CancelAllRequests();
            HideSoftKeyboard(View);
        }

        /// <summary>
        /// Handles the row clicked.
        /// </summary>
        /// <param name="position">Position.</param>
        /// <param name="viewType">View type.</param>
        /// <param name="property">Property.</param>
        private void HandleRowClicked(int position, ViewType viewType, IObjProperty property)
        {
            // Ids without a branch here do nothing on tap. The subscription property is saved
            // through HandlePropertyIsDirty instead.
            if (property.Metadata.Id == ChangeEmailProperty.METADATA_ID)
            {
                HandleChangeEmail(position);
            }
            else if (property.Metadata.Id == ChangePasswordProperty.METADATA_ID)
            {
                HandleChangePassword(position);
            }
            else if (property.Metadata.Id == ChangeNameProperty.METADATA_ID)
            {
                HandleChangeName(position);
            }
            else if (property.Metadata.Id == CultureProperty.METADATA_ID)
            {
                HandleChangeCulture(position);
            }
            else if (property.Metadata.Id == UnitSystemProperty.METADATA_ID)
            {
                HandleChangeUnitSystem(position);
            }
            else if (property.Metadata.Id == GenderProperty.METADATA_ID)
            {
                HandleChangeGender(position);
            }
            else if (property.Metadata.Id == ChangeContactProperty.METADATA_ID)
            {
                HandleChangeContact(position);
            }
        }

        private void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            // The isDirty flag isn't consulted, so any dirty-state change of the subscription
            // property saves it at once. Other properties are ignored.
            if (property.Metadata.Id == IsSubscribeProperty.METADATA_ID)
                HandleChangeIsSubscribe();
        }

        private async void HandleChangeEmail(int position)
        {
            // The controller decides whether the change is allowed before the editor opens. On
            // failure the error type picks the alert title: Error gives the error title, and any
            // other type gives the warning title.
            var result = await mController.CanChangeEmail();
            if (result.IsSuccess)
            {
                var activity = new Intent(Activity, typeof(ChangeEmailActivity));
                Activity.StartActivity(activity);
                return;
            }

            var title = result.ErrData.Type == global::MOB.Common.Error.MobErrorType.Error ? Strings.App_Error_Title : Strings.App_Warning_Title;
            CreateAndShowAlert(title, result.ErrData.Message, Strings.App_OK, null, null, null, null, null, null);
        }

        private async void HandleChangePassword(int position)
        {
            // Same flow as HandleChangeEmail, gated by CanChangePassword before
            // ChangePasswordActivity is opened.
            var result = await mController.CanChangePassword();
            if (result.IsSuccess)
            {
                var activity = new Intent(Activity, typeof(ChangePasswordActivity));
                Activity.StartActivity(activity);
                return;
            }

            var title = result.ErrData.Type == global::MOB.Common.Error.MobErrorType.Error ? Strings.App_Error_Title : Strings.App_Warning_Title;
            CreateAndShowAlert(title, result.ErrData.Message, Strings.App_OK, null, null, null, null, null, null);
        }

        private void HandleChangeName(int position)
        {
            // Name and contact edits open their activities without a controller check.
            var activity = new Intent(Activity, typeof(ChangeNameActivity));
            Activity.StartActivity(activity);
        }

        private void HandleChangeCulture(int position)
        {
            HideSoftKeyboard(View);

            var property = mUserData.Properties.Where(p => p.Metadata.Id == CultureProperty.METADATA_ID).FirstOrDefault();
            if (property != null)
            {
                var objProperty = property as BaseTypeObjectObjProperty<User, Language>;
                // The picker receives the current Language, the property's resource id and the row
                // position. The position comes back in ObjectInputDialogPositiveClick. Only the
                // cancel button gets a caption.
                var fragment = LanguageInputDialog.NewInstance(objProperty.Value, objProperty.ResourceId, position, objProperty.Metadata.DisplayName,
                                                               null, Strings.App_Cancel);
                // Setting the target fragment is what routes the dialog's callbacks to this
                // fragment's listener methods.
                fragment.SetTargetFragment(this, 0);
                fragment.Show(FragmentManager, "Object");
            }
        }

        private void HandleChangeUnitSystem(int position)
        {
            HideSoftKeyboard(View);

            var property = mUserData.Properties.Where(p => p.Metadata.Id == UnitSystemProperty.METADATA_ID).FirstOrDefault();
            if (property != null)
            {
                var enumProperty = property as BaseTypeEnumObjProperty<User, Shared.Core.Units.UnitSystem>;
                // The enum dialog gets the current value as an int plus the list of enums. It
                // returns the chosen int together with the row position in
                // EnumInputDialogPositiveClick.
                var fragment = EnumInputDialog.NewInstance(enumProperty.EnumIntValue, enumProperty.Enums, position, property.Metadata.DisplayName,
                                                           Strings.App_OK, Strings.App_Cancel);
                fragment.SetTargetFragment(this, 0);
                fragment.Show(FragmentManager, "Enum");
            }
        }

        private void HandleChangeGender(int position)
        {
            HideSoftKeyboard(View);

            var property = mUserData.Properties.Where(p => p.Metadata.Id == GenderProperty.METADATA_ID).FirstOrDefault();
            if (property != null)
            {
                var objProperty = property as BaseTypeEnumObjProperty<User, Shared.Core.Enums.UserGender>;
                // Same dialog as for the unit system, here over the UserGender enum under the same
                // "Enum" tag.
                var fragment = EnumInputDialog.NewInstance(objProperty.EnumIntValue, objProperty.Enums, position, property.Metadata.DisplayName,
                                                           Strings.App_OK, Strings.App_Cancel);
                fragment.SetTargetFragment(this, 0);
                fragment.Show(FragmentManager, "Enum");
            }
        }

        private void HandleChangeContact(int position)
        {
            var activity = new Intent(Activity, typeof(ChangeContactActivity));
            Activity.StartActivity(activity);
        }

        private async void HandleChangeIsSubscribe()
        {
            var property = mUserData.Properties.FirstOrDefault(p => p.Metadata.Id == IsSubscribeProperty.METADATA_ID);
            if (property != null)
            {
                // Marks the subscription id dirty so the controller includes it in the save.
                // IsLoading is cleared afterwards whether or not the save failed, after any error
                // alert.
                mUserData.DirtyList.Add(property.Metadata.Id);
                IsLoading = true;
                var result = await mController.SetData(mUserData);
                if (result.HasError)
                    CreateAndShowAlert(Strings.App_Error_Title, result.ErrData.Message, Strings.App_OK, null, null, null, null, null, null);
                IsLoading = false;
            }
        }

        private void HandleSignOutButtonClicked(object sender, EventArgs evt)
        {
            // Sign-out runs only from the confirmation's OK button; Cancel has no action.
            EventHandler<Android.Content.DialogClickEventArgs> okAction = async (object s, Android.Content.DialogClickEventArgs e) =>
            {
                var service = AppState.Instance.Container.GetInstance<IMilezoAppService>();
                IsLoading = true;
                await service.SignOut();
                IsLoading = false;

                // The activity may be gone once the awaited sign-out completes. When it is
                // present, the welcome screen starts with NewTask and ClearTask, which clears the
                // current task including this screen, so Back can't return to the profile.
                if (Activity != null)
                {
                    var activity = new Intent(Activity, typeof(Welcome.WelcomeActivity));
                    activity.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                    Activity.StartActivity(activity);
                }
            };

            CreateAndShowAlert(Strings.App_Confirmation, MainStrings.UserProfile_SignOut_Confirmation_Message,
                               Strings.App_OK, okAction, Strings.App_Cancel, null, null, null, null);
        }

        private async Task GetOwnUserProfile()
        {
            // Wraps the controller load in the loading flag. HandleOnGetOwnUserProfile applies the
            // result before the flag is cleared.
            IsLoading = true;
            var response = await mController.GetData();
            HandleOnGetOwnUserProfile(response);
            IsLoading = false;
        }

        private void HandleOnGetOwnUserProfile(MilezoEventArgs<ModelData<User>> e)
        {
            RunOnUiThread(() =>
                {
                    // Success replaces the model and refreshes the UI. Error shows the message,
                    // and its OK button signs out and returns to the welcome screen, the same as
                    // the sign-out button. Any other state is ignored and the previous model
                    // stays.
                    switch (e.State)
                    {
                        case global::MOB.Common.Data.ResultState.Success:
                        {
                            mUserData = e.Data;
                            UpdateUiData();
                            break;
                        }

                        case global::MOB.Common.Data.ResultState.Error:
                        {
                            EventHandler<DialogClickEventArgs> okAction = async (object sender, DialogClickEventArgs evt) =>
                            {
                                var service = AppState.Instance.Container.GetInstance<IMilezoAppService>();
                                IsLoading = true;
                                await service.SignOut();
                                IsLoading = false;

                                if (Activity != null)
                                {
                                    var activity = new Intent(Activity, typeof(Welcome.WelcomeActivity));
                                    activity.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                                    Activity.StartActivity(activity);
                                }
                            };

                            CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK, okAction, null, null, null, null, null);
                            break;
                        }

                        default:
                            break;
                    }
                });
        }
        #endregion


        #region IFragmentLeftMenu Methods
        /// <summary>
        /// Supplies the side menu for this screen, marked with the UserProfile entry type.
        /// </summary>
        public override View OnLeftMenuCreateView(LayoutInflater inflater)
        {
            var root = new LeftNavigationMenu(Context, inflater, PluginEntryType.UserProfile);
            root.Initialize();

            mLeftMenuView = root;

            return root.GetLeftMenuView();
        }

        public override void OnLeftMenuDestroyView()
        {
            // The null check makes repeated destroy calls harmless.
            if (mLeftMenuView != null)
            {
                mLeftMenuView.Uninitialize();
                mLeftMenuView = null;
            }
        }
        #endregion


        #region IObjectInputDialogListener methods
        public async void ObjectInputDialogPositiveClick(int position, string selectedId)
        {
            // The adapter writes the selected language id into the row at that position first. The
            // culture id is then marked dirty so the save includes it.
            mAdapter.UpdateObjectProperty(position, selectedId);

            var property = mUserData.Properties.Where(p => p.Metadata.Id == CultureProperty.METADATA_ID).FirstOrDefault();
            if (property != null)
            {
                mUserData.DirtyList.Add(property.Metadata.Id);

                IsLoading = true;
                var result = await mController.SetData(mUserData);
                if (result.HasError)
                    CreateAndShowAlert(Strings.App_Error_Title, result.ErrData.Message, Strings.App_OK, null, null, null, null, null, null);
                IsLoading = false;

                // Whatever the save result, the hosting activity is finished and started again
                // from its own intent without animation, so the whole screen is rebuilt after the
                // culture change.
                if (Activity != null)
                {
                    Activity.Intent.AddFlags(ActivityFlags.NoAnimation);
                    Activity.Finish();
                    Activity.StartActivity(Activity.Intent);
                }
            }
        }

        /// <summary>
        /// Cancelling leaves both the adapter and the model untouched.
        /// </summary>
        public void ObjectInputDialogNegativeClick(int position)
        {
            //NOTHING
        }
        #endregion


        #region IEnumInputDialogListener methods
        public async void EnumInputDialogPositiveClick(int position, int value)
        {
            mAdapter.UpdateEnumProperty(position, value);

            // The row position identifies which enum property changed. Example: choosing a unit
            // system marks UnitSystemProperty dirty, saves, and clears the DirtyList so the id
            // isn't sent again with a later save. Any other enum property is only updated in the
            // adapter.
            var property = mAdapter.GetCurrentProperty(position);
            if (property.Metadata.Id == UnitSystemProperty.METADATA_ID)
            {
                var p = mUserData.Properties.Where(pro => pro.Metadata.Id == UnitSystemProperty.METADATA_ID).FirstOrDefault();
                if (p != null)
                {
                    mUserData.DirtyList.Add(p.Metadata.Id);

                    IsLoading = true;
                    var result = await mController.SetData(mUserData);
                    if (result.HasError)
                        CreateAndShowAlert(Strings.App_Error_Title, result.ErrData.Message, Strings.App_OK, null, null, null, null, null, null);
                    mUserData.DirtyList.Clear();
                    IsLoading = false;
                }
                
                return;
            }

            if (property.Metadata.Id == GenderProperty.METADATA_ID)
            {
                // Same save sequence as the unit-system branch, for the gender property.
                var p = mUserData.Properties.Where(pro => pro.Metadata.Id == GenderProperty.METADATA_ID).FirstOrDefault();
                if (p != null)
                {
                    mUserData.DirtyList.Add(p.Metadata.Id);

                    IsLoading = true;
                    var result = await mController.SetData(mUserData);
                    if (result.HasError)
                        CreateAndShowAlert(Strings.App_Error_Title, result.ErrData.Message, Strings.App_OK, null, null, null, null, null, null);
                    mUserData.DirtyList.Clear();
                    IsLoading = false;
                }
            }
        }

        public void EnumInputDialogNegativeClick(int position)
        {
            //NOTHING
        }
        #endregion
    }
}
