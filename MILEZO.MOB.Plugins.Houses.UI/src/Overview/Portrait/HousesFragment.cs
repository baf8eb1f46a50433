/*
 * Shows the farm's houses as a vertical list, or an empty-farm panel when the controller reports
 * no location. On each resume it wires the edit button and adapter events and reapplies the
 * current flags to the views. It then asks the controller whether a location exists and, if so,
 * loads the list data and hands it to the adapter with a per-row selection array. Scroll offsets,
 * the first-load and loading flags, the rotate-hint flag and the selection arrays survive
 * recreation through the saved-instance bundle. The right slide-out menu opens activities for the
 * selected house's location, and adapter clicks open other plugin entries.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Android.OS;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Util;
using MILEZO.MOB.UI;
using MILEZO.MOB.Common;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.UI.Plugins;
using MILEZO.MOB.UI.Plugins.Entries;
using MILEZO.MOB.UI.Plugins.Entries.Activities;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.Plugins.Houses.Core.Overview;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.MOB.Plugins.Houses.UI.Activities.Cleanings;
using MILEZO.MOB.Plugins.Houses.UI.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Plugins.Houses.UI.Activities.Disinfections;
using MILEZO.MOB.Plugins.Houses.UI.Activities.PestControls;
using MILEZO.MOB.Plugins.Houses.UI.Activities.EmergencyPowerSupplyTests;
using MILEZO.MOB.Plugins.Houses.UI.HouseLog;
using MILEZOStrings = MILEZO.MOB.Core.Resources.Strings;
using TextView = Android.Widget.TextView;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.Houses.UI.Overview.Portrait
{
    /// <summary>
    /// Acts as its own right-menu listener, so the menu's item callbacks land in the
    /// IHouseRightMenuListener methods further down.
    /// </summary>
    public class HousesFragment : SlideOutFragment, HousesRightMenu.IHouseRightMenuListener
    {  
        private LeftNavigationMenu mLeftMenuView;
        /// <summary>
        /// Set only when OnRightMenuCreateView built a menu with at least one item, and cleared in
        /// OnRightMenuDestroyView; UpdateUiRightMenu skips its work while this is null.
        /// </summary>
        private HousesRightMenu mRightMenuView;

        // Variable - UI
        private RelativeLayout mEmptyFarmLyt;
        private RelativeLayout mFarmStructureLyt;
        private MilezoButton mBtnEdit;
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;

        // Variable - Global
        private ApplicationSettings mAppSettings;
        private LocationManager mLocationManager;
        private PluginHost mPluginHost;
        private HousesController mController;
        private HousesAdapter mAdapter;
        /// <summary>
        /// Built by UpdateUiRotateImage and reused while the hint stays on; it is set back to null
        /// whenever this class dismisses it, so the next show builds a fresh one.
        /// </summary>
        private Snackbar mSnackbar;

        // Variable - Datas
        private HousesObjectData mDatas;
        /// <summary>
        /// One flag per row of mDatas.Data; SetAdapterData rebuilds it whenever its length differs
        /// from the row count.
        /// </summary>
        private bool[] mIsSelected;
        /// <summary>
        /// Selection read from the adapter at save time; SetAdapterData considers it once and then
        /// sets it to null.
        /// </summary>
        private bool[] mTempIsSelected;

        /// <summary>
        /// The host context when it implements IHousePortraitListener, otherwise null; set in
        /// OnAttach and cleared in OnDetach.
        /// </summary>
        private HousesFragment.IHousePortraitListener mListener;
        private bool mIsLoading = false;
        private bool mIsShowRotateImage;
        private bool mIsFirstLoad = true;
        /// <summary>
        /// Pixel offsets of the list, -1 until set from Arguments or saved state;
        /// OnSaveInstanceState refreshes them from the RecyclerView.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;
        private bool mHasLocation;

        #region

        public override string ActionBarTitle
        {
            get { return HousesStrings.Houses_Title; }
        }

        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                // Only a real change triggers UpdateUiLoading, so assigning the same value again
                // does no UI work.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        public bool IsShowRotateImage
        {
            get { return mIsShowRotateImage; }
            set
            {
                // A change first updates the snackbar and then tells the listener, so the host
                // also hears when SnackbarCallback clears the flag after a dismissal.
                if (mIsShowRotateImage != value)
                {
                    mIsShowRotateImage = value;
                    UpdateUiRotateImage();
                    if(mListener != null)
                    {
                        mListener.ShowRotateImageChanged(mIsShowRotateImage);
                    }
                }
            }
        }

        public bool[] IsSelected
        {
            get { return mIsSelected; }
        }

        public int ScrollX
        {
            get { return mScrollX; }
        }

        public int ScrollY
        {
            get { return mScrollY; }
        }

        public bool IsFirstLoad
        {
            get { return mIsFirstLoad; }
        }

        public HousesObjectData Data
        {
            get { return mDatas; }
        }

        public bool HasLocation
        {
            get { return mHasLocation; }
            set
            {
                // A change enables or disables the right menu's location-related items.
                if (mHasLocation != value)
                {
                    mHasLocation = value;
                    UpdateUiRightMenu();
                }
            }
        }

        #endregion

        #region 

        /// <summary>
        /// Each UpdateUi method posts its work to the UI thread and skips it while the fragment is
        /// not resumed, because the setters can fire from OnCreate before any view exists; OnResume
        /// calls all of them again to catch up.
        /// </summary>
        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                if(IsResumed)
                { 
                    mProgressBar.Visibility = (IsLoading) ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        /// <summary>
        /// With the flag on, it needs a suitable parent for View before doing anything; the
        /// snackbar is built once and Show is called on every pass. With the flag off, any existing
        /// snackbar is dismissed and dropped.
        /// </summary>
        private void UpdateUiRotateImage()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (IsShowRotateImage)
                    {
                        View parentView = UIHelper.FindSuitableParent(View);
                        if (parentView != null)
                        {
                            if (mSnackbar == null)
                            {
                                string text = HousesStrings.Houses_Rotate;
                                // 3000 is a custom duration in milliseconds, so the hint hides
                                // itself after three seconds and the callback then clears the
                                // flag.
                                mSnackbar = Snackbar.Make(View, text, 3000);
                                mSnackbar.View.SetBackgroundResource(Resource.Color.color15);
                                mSnackbar.AddCallback(new SnackbarCallback(this));

                                // Looked up by the support library's own text id; if the lookup
                                // returns null the snackbar still shows, just without the icon,
                                // colour and click handler.
                                TextView snackbar_text = (TextView)mSnackbar.View.FindViewById(Resource.Id.snackbar_text);
                                if (snackbar_text != null)
                                {
                                    // Converts 16 dp to pixels for the gap between icon and text;
                                    // on a screen with density 2.0 this gives 32, truncated to int
                                    // below.
                                    float textPadding = TypedValue.ApplyDimension(ComplexUnitType.Dip, 16, Resources.DisplayMetrics);
                                    Drawable drawable = ContextCompat.GetDrawable(Context, Resource.Drawable.ico_misc_screen_rotate);

                                    snackbar_text.Click += TextView_Click;
                                    snackbar_text.Gravity = GravityFlags.CenterVertical;
                                    snackbar_text.SetTextColor(new Color(ContextCompat.GetColor(Context, Resource.Color.color10)));
                                    snackbar_text.SetCompoundDrawablesWithIntrinsicBounds(drawable.GetTintDrawable(Context, Resource.Color.color022), null, null, null);
                                    snackbar_text.CompoundDrawablePadding = (int)textPadding;
                                }
                            }

                            mSnackbar.Show();
                        }
                    }
                    else
                    {
                        if (mSnackbar != null)
                        {
                            mSnackbar.Dismiss();
                            mSnackbar = null;
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Refills the adapter only while resumed; otherwise the new mDatas waits for the
        /// UpdateUiDatas call in OnResume.
        /// </summary>
        private void UpdateUiDatas()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)         
                {
                    SetAdapterData();
                }
            });
        }

        private void UpdateUiRightMenu()
        {
            // mHasLocation is read inside the posted action, so the value current at run time is
            // applied, not the one at posting time.
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mRightMenuView != null)
                    {
                        mRightMenuView.SetEnabledForRelatedItems(mHasLocation);
                    }
                }
            });
        }

        #endregion

        /// <summary>
        /// Packs the selection array, scroll offsets and rotate-hint flag into Arguments under the
        /// same keys that OnCreate reads when there is no saved state.
        /// </summary>
        public static HousesFragment NewInstance(HousesObjectData datas, bool isFirstLoad, bool[] isSelected, int scrollX, int scrollY, bool isShowRotateImage)
        {
            HousesFragment fragment = new HousesFragment();
            
            Bundle args = new Bundle();
            args.PutBooleanArray("mIsSelected", isSelected);
            args.PutInt("mScrollX", scrollX);
            args.PutInt("mScrollY", scrollY);
            args.PutBoolean("IsShowRotateImage", isShowRotateImage);
            fragment.Arguments = args;

            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            // Takes the list's current pixel scroll offsets before writing them, falling back to
            // the last known values when the list is gone. The adapter's TempIsSelected is saved
            // apart from mIsSelected so SetAdapterData can choose between them after a restore.
            base.OnSaveInstanceState(outState);
          
            // UI
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsShowRotateImage", IsShowRotateImage);
            outState.PutBoolean("IsLoading", IsLoading);
            
            // Variable - Datas
            outState.PutBooleanArray("mIsSelected", mIsSelected);
            if (mAdapter != null)
            {
                mTempIsSelected = mAdapter.TempIsSelected;
            }
            outState.PutBooleanArray("mTempIsSelected", mTempIsSelected);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            // Resolves the controller, plugin host, settings and location manager from the app
            // container, then restores from the saved bundle if there is one, else from Arguments.
            // Missing keys read as false or 0. IsLoading and IsShowRotateImage go through their
            // setters here, whose UI work is skipped because the fragment is not yet resumed.
            base.OnCreate(savedInstanceState);
            
            // Variable - Controller
            mController = AppState.Instance.Container.GetInstance<HousesController>();
            mPluginHost = AppState.Instance.Container.GetInstance<PluginHost>();
            mAppSettings = AppState.Instance.Container.GetInstance<ApplicationSettings>();
            mLocationManager = AppState.Instance.Container.GetInstance<LocationManager>();

            if (savedInstanceState != null)
            {
                // UI                      
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                IsLoading = savedInstanceState.GetBoolean("IsLoading");
                IsShowRotateImage = savedInstanceState.GetBoolean("IsShowRotateImage");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                
                // Variable - Datas
                mIsSelected = savedInstanceState.GetBooleanArray("mIsSelected");
                mTempIsSelected = savedInstanceState.GetBooleanArray("mTempIsSelected");
            }
            else
            {
                // UI
                mScrollX = Arguments.GetInt("mScrollX");
                mScrollY = Arguments.GetInt("mScrollY");
                IsLoading = Arguments.GetBoolean("IsLoading");
                IsShowRotateImage = Arguments.GetBoolean("IsShowRotateImage");
                mIsFirstLoad = Arguments.GetBoolean("mIsFirstLoad");
                
                // Variable - Datas   
                mDatas = new HousesObjectData();
                // A missing array becomes an empty one, which SetAdapterData replaces as soon as
                // the data has any rows, since the lengths then differ.
                mIsSelected = Arguments.GetBooleanArray("mIsSelected") ?? new bool[0];
            }  
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            
            // The as-cast gives null when the context does not implement the interface, which is
            // why listener calls are null-checked.
            mListener = context as HousesFragment.IHousePortraitListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();
            
            mListener = null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Root Inflate
            View view = inflater.Inflate(Resource.Layout.fragment_houses, null);

            // UI Layout
            mEmptyFarmLyt = view.FindViewById<RelativeLayout>(Resource.Id.houses_lyt_emptyfarm);
            mFarmStructureLyt = view.FindViewById<RelativeLayout>(Resource.Id.houses_lyt_farmstructure);

            // The label, edit button and list are each null-checked, so a layout without one of
            // them still inflates.
            MILEZO.MOB.UI.Widget.TextView txtEmptyFarm1 = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.houses_lbl_emptyfarm);
            if (txtEmptyFarm1 != null)
            {
                txtEmptyFarm1.Text = string.Format(HousesStrings.HousesEmptyFarm_Text1, AppConstants.APP_NAME);
            }
            mBtnEdit = view.FindViewById<MilezoButton>(Resource.Id.houses_btn_farmedit);
            if (mBtnEdit != null)
            {
                mBtnEdit.Text = HousesStrings.HousesEmptyFarm_EditFarmStructure;
            }
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.houses_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.houses_progressbar);

            // The adapter starts with the current mDatas; rows and selection arrive later through
            // SetAdapterData.
            mAdapter = new HousesAdapter(Activity, mDatas);
            if (mRecyclerView != null)
            {
                mRecyclerView.SetAdapter(mAdapter);
                mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));

                // Fix UI Offset Horizontal, Vertical
                SetRecyclerViewHeightBasedOnChildren(mRecyclerView, mAdapter);
                // Shifts the laid-out children by the restored pixel offsets so the list reopens
                // near where it was; an offset of 0 leaves them in place.
                mRecyclerView.OffsetChildrenHorizontal(mScrollX);
                mRecyclerView.OffsetChildrenVertical(mScrollY);
            }

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public override async void OnResume()                                                                                
        {
            // Handlers are subscribed here and removed in OnPause, so repeated resume and pause
            // cycles do not stack handlers.
            base.OnResume();  
            
            // Action - Edit Button
            mBtnEdit.Click += BtnEdit_Click;
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION))
            {
                mBtnEdit.Visibility = ViewStates.Visible;
            }
            else
            {
                mBtnEdit.Visibility = ViewStates.Gone;
            }
            
            // Event
            mAdapter.GoToBatchClicked += Adapter_GoToBatchClicked;
            mAdapter.GoToMoveInClicked += Adapter_GoToMoveInClicked;
            mAdapter.FRCErrorClicked += Adapter_FRCErrorClicked;

            // Reapplies loading, list, hint and menu state that may have changed while the views
            // were not resumed.
            UpdateUiLoading();
            UpdateUiDatas();
            UpdateUiRotateImage();
            UpdateUiRightMenu();

            // Keeps the progress bar up for the whole location check and list fetch; it is turned
            // off at the end whether or not a location was found.
            IsLoading = true;

            // Check HasLocation
            var result = await mController.HasLocation();
            // The setter updates the right menu; the same result picks which of the two panels is
            // visible.
            HasLocation = result.Data;
            if(HasLocation)
            {
                mEmptyFarmLyt.Visibility = ViewStates.Gone;
                mFarmStructureLyt.Visibility = ViewStates.Visible;

                // Get HousesObjectData       
                var milezoEvent = await mController.GetListData();
                // HandleOnData stores the data on success or shows an alert on error.
                HandleOnData(milezoEvent);
            }
            else
            {
                mEmptyFarmLyt.Visibility = ViewStates.Visible;
                mFarmStructureLyt.Visibility = ViewStates.Gone;
            }

            mIsFirstLoad = false;
            // mIsFirstLoad was just set to false, so this hides the progress bar.
            IsLoading = mIsFirstLoad;
        }
        
        public override void OnPause()
        {
            // Dismisses the hint, detaches the handlers added in OnResume and cancels controller
            // requests still in flight.
            base.OnPause();
            
            if (mSnackbar != null)
            {
                mSnackbar.Dismiss();
                mSnackbar = null;
            }
            
            mBtnEdit.Click -= BtnEdit_Click;
            mAdapter.GoToBatchClicked -= Adapter_GoToBatchClicked;
            mAdapter.GoToMoveInClicked -= Adapter_GoToMoveInClicked;
            mAdapter.FRCErrorClicked -= Adapter_FRCErrorClicked;
            
            mController.CancelAllRequests();
        }

        public override View OnRightMenuCreateView(LayoutInflater inflater)
        {
            // Builds the right menu only when the user has read or write location-activity
            // permission, and keeps it only when it has at least one item; otherwise no right menu
            // view is returned.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_LOCATION_ACTIVITY) || MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY))
            {
                HousesRightMenu rightMenuView = new HousesRightMenu(Context, inflater, this);
                rightMenuView.Initialize();
                if (rightMenuView.ListItems.Count > 0)
                {
                    mRightMenuView = rightMenuView;
                    return rightMenuView.GetRightMenuView();
                }
            }
            return null;
        }

        public override void OnRightMenuDestroyView()
        {
            if (mRightMenuView != null)
            {
                mRightMenuView.Uninitialize();
                mRightMenuView = null;
            }
        }

        #region 

        private void BtnEdit_Click(object sender, EventArgs e)
        {          
            // Opens the farm setup plugin entry when one is registered; the button that raises
            // this is only visible with WRITE_LOCATION permission.
            var plugin = PluginEntryHelper.FindEntry(mPluginHost, PluginEntryType.FarmSetup);		
            if (plugin != null)		
            {		
                plugin.InvokeAsync(Context).Forget();		
            }
        }
        
		private void TextView_Click(object sender, EventArgs e)
        {
            // Tapping the hint text turns the flag off, and the setter then dismisses the
            // snackbar.
            IsShowRotateImage = false;
        }  
   
        private void Adapter_GoToBatchClicked(int position, string locationId, int productionType)
        {
            // Passes the location id in a bundle under "locationId"; nothing opens when no
            // Productions entry exists or the id is null or empty.
            var pluginEntry = PluginEntryHelper.FindEntry(mPluginHost, PluginEntryType.Productions);
            if (pluginEntry != null && !string.IsNullOrEmpty(locationId))
            {
                Bundle args = new Bundle();
                args.PutString("locationId", locationId);

                pluginEntry.InvokeAsync(Context, args).Forget();
            }
        }

        private void Adapter_GoToMoveInClicked(string locationId, int productionType)
        {
            PluginHost mPluginHost = AppState.Instance.Container.GetInstance<PluginHost>();
            // Looks up entries directly, not through PluginEntryHelper.FindEntry, because several
            // move-in activity entries exist, one per production type.
            IEnumerable<IUIPlugin> plugins = mPluginHost.Plugins.Where(p => p.Value is IUIPlugin).Select(p => (IUIPlugin)p.Value);
            // Collects the Activity entries of every UI plugin in the host.
            IEnumerable<IPluginEntry> entries = plugins.SelectMany(p => p.GetEntries()).Where(e => e.Type == PluginEntryType.Activity);

            string resourceId = string.Empty;
            // Maps productionType to a move-in resource id: 0 broiler, 2 turkey, 3 duck, 4 layer
            // commercial. Any other value, such as 1, leaves the id empty and nothing opens.
            if (productionType == 0)
            {
                resourceId = "broiler/moveins";
            }
            else if (productionType == 3)
            {
                resourceId = "duck/moveins";
            }
            else if (productionType == 2)
            {
                resourceId = "turkey/moveins";
            }
            else if (productionType == 4)
            {
                resourceId = "layercommercial/moveins";
            }

            if (resourceId != string.Empty)
            {
                // The Cast throws if an Activity entry is not a BaseActivityEntry. The null
                // check only filters out entries that are null.
                BaseActivityEntry entry = entries.Cast<BaseActivityEntry>().FirstOrDefault(e => e != null && e.ResourceId == resourceId);
                // No entry with a matching ResourceId means nothing opens.
                if (entry != null)
                {
                    Bundle args = new Bundle();
                    args.PutString("locationId", locationId);

                    entry.InvokeAsync(Context, args).Forget();
                }
            }
        }

        private void Adapter_FRCErrorClicked(int position)
        {
            // Shows a fixed missing-input alert whose only button is OK.
            CreateAndShowAlert(HousesStrings.Houses_MissingInput, HousesStrings.Houses_Insufficient_Data_For_FCR, MILEZOStrings.App_OK, null);
        }
        
        private void Controller_DataUpdated(MilezoEventArgs<HousesObjectData> e)
        {
            HandleOnData(e);
        }
        
        private void HandleOnData(MilezoEventArgs<HousesObjectData> e)           
        {
            // Runs on the UI thread. Success replaces mDatas and refreshes the list, Error shows
            // the error message in an alert, and other states are ignored.
            RunOnUiThread(() =>
            {         
                switch (e.State)
                {
                    case global::MOB.Common.Data.ResultState.Success:
                        mDatas = e.Data;
                        UpdateUiDatas();
                        break;
                    case global::MOB.Common.Data.ResultState.Error:
                        CreateAndShowAlert(MILEZOStrings.App_Error_Title, e.ErrData.Message, MILEZOStrings.App_OK, null);
                        break;
                    default:
                        break;
                }
            });
        }
        
        #endregion
        
        private void SetAdapterData()
        {
            // Null or empty data returns early, leaving the adapter showing what it had.
            if (mDatas == null || mDatas.Data.Count == 0)
            {
                return;
            }

            // IsSelected TempArray Update
            if (mTempIsSelected != null)
            {
                // The saved temporary selection is adopted only if some selected index within
                // range is a non-empty house. Example: temp [false, false, true] over houses whose
                // third is non-empty is adopted; temp [true, false] where the first house is empty
                // is not. Either way it is used at most once.
                for (int i = 0; i < mTempIsSelected.Length && i < mDatas.Data.Count; i++)
                {
                    if (mTempIsSelected[i] == true && mDatas.Data[i].IsEmptyHouse != true)
                    {
                        mIsSelected = mTempIsSelected;
                        break;
                    }
                }

                mTempIsSelected = null;
            }

            // IsSelected
            if (mIsSelected == null || mIsSelected.Length != mDatas.Data.Count)
            {
                // Rebuilds the selection so only the first non-empty house is selected. Example:
                // three rows with IsEmptyHouse true, false, false give [false, true, false]; if
                // every house is empty, no row is selected.
                mIsSelected = Enumerable.Repeat(false, mDatas.Data.Count).ToArray();
                for (int i = 0; i < mDatas.Data.Count; i++)
                {
                    HousesPortraitDataBase data = mDatas.Data[i];
                    if (data.IsEmptyHouse != true)
                    {
                        mIsSelected[i] = true;
                        break;
                    }
                }
            }

            // Hands the array itself to the adapter; what the adapter tracks afterwards comes back
            // through TempIsSelected at save time.
            mAdapter.SetData(mDatas, mIsSelected);
        }
		
		public override View OnLeftMenuCreateView(LayoutInflater inflater)
		{
            // Builds the left navigation menu for the Houses entry and keeps it so
            // OnLeftMenuDestroyView can uninitialize it.
            LeftNavigationMenu leftMenuView = new LeftNavigationMenu(Context, inflater, PluginEntryType.Houses);
            leftMenuView.Initialize();
            mLeftMenuView = leftMenuView;
            return leftMenuView.GetLeftMenuView();
		}
		
		public override void OnLeftMenuDestroyView()
		{
            if (mLeftMenuView != null)
            {
                mLeftMenuView.Uninitialize();
                mLeftMenuView = null;
            }
		}

        #region IHouseRightMenuListener

        public void OnHouseLogClicked()
        {
            // Opens the house log without passing any location.
            var intent = new Intent(Context, typeof(HouseLogActivity));
            Context.StartActivity(intent);
        }

        public void OnCleaningClicked()
        {
            // Sends the adapter's selected item's LocationId, or an empty string when there is no
            // adapter or no selection; the other right-menu handlers below follow the same pattern
            // with their own activity and BUNDLE_ID key.
            string locationId = string.Empty;
            if (mAdapter != null)
            {
                HousesPortraitDataBase currentItem = mAdapter.GetCurrentSelectedItem();
                if (currentItem != null)
                {
                    locationId = currentItem.LocationId;
                }
            }

            var intent = new Intent(Context, typeof(CleaningNewActivity));
            intent.PutExtra(CleaningNewActivity.BUNDLE_ID, locationId);
            Context.StartActivity(intent);
        }

        public void OnCleaningDrinkingSystemClicked()
        {
            string locationId = string.Empty;
            if (mAdapter != null)
            {
                HousesPortraitDataBase currentItem = mAdapter.GetCurrentSelectedItem();
                if (currentItem != null)
                {
                    locationId = currentItem.LocationId;
                }
            }

            var intent = new Intent(Context, typeof(CleaningDrinkingSystemNewActivity));
            intent.PutExtra(CleaningDrinkingSystemNewActivity.BUNDLE_ID, locationId);
            Context.StartActivity(intent);
        }

        public void OnDisinfectionClicked()
        {
            string locationId = string.Empty;
            if (mAdapter != null)
            {
                HousesPortraitDataBase currentItem = mAdapter.GetCurrentSelectedItem();
                if (currentItem != null)
                {
                    locationId = currentItem.LocationId;
                }
            }

            var intent = new Intent(Context, typeof(DisinfectionNewActivity));
            intent.PutExtra(DisinfectionNewActivity.BUNDLE_ID, locationId);
            Context.StartActivity(intent);
        }

        public void OnPestControlClicked()
        {
            string locationId = string.Empty;
            if (mAdapter != null)
            {
                HousesPortraitDataBase currentItem = mAdapter.GetCurrentSelectedItem();
                if (currentItem != null)
                {
                    locationId = currentItem.LocationId;
                }
            }

            var intent = new Intent(Context, typeof(PestControlNewActivity));
            intent.PutExtra(PestControlNewActivity.BUNDLE_ID, locationId);
            Context.StartActivity(intent);
        }

        public void OnEmergencyPowerSupplyTestClicked()
        {
            string locationId = string.Empty;
            if (mAdapter != null)
            {
                HousesPortraitDataBase currentItem = mAdapter.GetCurrentSelectedItem();
                if (currentItem != null)
                {
                    locationId = currentItem.LocationId;
                }
            }

            var intent = new Intent(Context, typeof(EmergencyPowerSupplyTestNewActivity));
            intent.PutExtra(EmergencyPowerSupplyTestNewActivity.BUNDLE_ID, locationId);
            Context.StartActivity(intent);
        }

        #endregion                  

        /// <summary>
        /// Clears IsShowRotateImage on any dismissal so the setter notifies the listener; if the
        /// flag is already false the setter does nothing.
        /// </summary>
        private class SnackbarCallback : Snackbar.Callback
        {
            private HousesFragment mContext;
            
            public SnackbarCallback(HousesFragment context)           
            {
                mContext = context;
            }
            
            public override void OnDismissed(Snackbar snackbar, int evt)
            {
                base.OnDismissed(snackbar, evt);
                mContext.IsShowRotateImage = false;
            }
        }

        /// <summary>
        /// Implemented by the host context to hear when the rotate-hint flag changes.
        /// </summary>
        public interface IHousePortraitListener
        {
            void ShowRotateImageChanged(bool isShowRotateImage);
        }
    }
}
