/*
 * Loads one disinfection record by id through the controller, shows its properties in a vertical
 * recycler list, and lets the user save or delete it. Setting Data, IsLoading or IsDirty posts a
 * UI update to the UI thread, and that update takes effect only while the fragment is resumed.
 * OnResume reapplies all three, so values set while paused still show up. Adapter events are
 * attached in OnResume and detached in OnPause, which also cancels the controller's pending
 * requests. Scroll offsets, the flags, the serialized data and the per-row editing states are
 * written to the saved instance bundle and read back in OnCreate.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Runtime;

using Java.Util;

using MOB.Common.Data;
using MOB.Common.Error;

using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;

using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Locations.Activities.Disinfections;

using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;

using MILEZO.MOB.Plugins.Houses.Core.Activities.Disinfections;

using Android.Content.Res;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.Disinfections {
    /// <summary>
    /// The lifecycle order matters: OnCreate restores or creates mData and mViewStates,
    /// OnCreateView hands those same instances to the adapter, and OnResume fetches the record and
    /// refreshes the UI.
    /// </summary>
    public class DisinfectionEditFragment : PropertyEditingFragment {
        private Android.Support.V7.Widget.RecyclerView mRecyclerView;
        private MILEZOProgressBar mProgressBar;

        private IMenuItem mMenuSave;
        private IMenuItem mMenuDelete;

        private string mId;
        private DisinfectionEditController mController;
        private DisinfectionEditAdapter mAdapter;

        /// <summary>
        /// Stays true until a fetch returns without being cancelled, and it is saved to the bundle.
        /// After recreation, a new fetch happens only if the earlier one never completed.
        /// </summary>
        private bool mIsFirstLoad = true;

        /// <summary>
        /// Editing state for each row, keyed by string and shared with the adapter. SetData scans
        /// it for validation errors, and OnSaveInstanceState serializes it.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        private bool mIsLoading;
        /// <summary>
        /// The UI refreshes only when the value actually changes.
        /// </summary>
        public bool IsLoading {
            get { return mIsLoading; }
            set {
                if (mIsLoading != value) {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        /// <summary>
        /// A value of -1 means no offset has been saved yet. OnSaveInstanceState replaces it with
        /// the recycler's computed offset when a view exists.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        private ModelData< LocationDisinfection > mData;
        /// <summary>
        /// The comparison is by reference, so assigning the same instance again does not push it to
        /// the adapter.
        /// </summary>
        public ModelData< LocationDisinfection > Data {
            get { return mData; }
            set {
                if (mData != value) {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        private bool mIsDirty;
        /// <summary>
        /// Unlike the other two properties, this setter refreshes the Save item on every
        /// assignment, even when the value is unchanged.
        /// </summary>
        private bool IsDirty {
            get { return mIsDirty; }
            set {
                mIsDirty = value;
                UpdateUiMenuSave();
            }
        }

        /// <summary>
        /// IsResumed is checked when the posted action runs, not when it is posted. A change made
        /// while paused is dropped here and shown later by OnResume.
        /// </summary>
        private void UpdateUiLoading() {
            RunOnUiThread(() => {
                if( IsResumed ) {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        private void UpdateUiData() {
            RunOnUiThread(() => {
                if (IsResumed && mAdapter != null) {
                    mAdapter.Datas = mData;
                }
            });
        }

        private void UpdateUiMenuSave() {
            RunOnUiThread(() => {
                if ( IsResumed && mMenuSave != null ) {
                    mMenuSave.SetEnabled(IsDirty);
                }
            });
        }

        /// <summary>
        /// The id is stored under "mId" in the arguments. OnCreate reads it from there only when
        /// there is no saved state.
        /// </summary>
        public static DisinfectionEditFragment NewInstance(string id) {
            var fragment = new DisinfectionEditFragment();
            var bundle = new Bundle();
            bundle.PutString("mId", id);
            fragment.Arguments = bundle;
            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState) {
            base.OnSaveInstanceState(outState);

            // The offsets are measured only while the view exists; otherwise the last known
            // values, or -1, are written.
            if( mRecyclerView != null ) {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);

            outState.PutString( "mId", mId );
            outState.PutBoolean("IsDirty", IsDirty);
            outState.PutBoolean("isFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutString("Data", Data.Serialize());

            // Takes the adapter's current dictionary so that row edits made since OnCreateView are
            // saved with the rest.
            if (mAdapter != null) {
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate( global::Android.OS.Bundle savedInstanceState ) {
            base.OnCreate( savedInstanceState );

            mController = AppState.Instance.Container.GetInstance<DisinfectionEditController>();
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null) {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");

                mId = savedInstanceState.GetString("mId");
                IsDirty = savedInstanceState.GetBoolean("IsDirty");
                mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
                // The saved "IsLoading" value is not read. Loading starts as false after
                // recreation, because OnPause cancelled any request that was in flight.
                IsLoading = false;

                ModelData<LocationDisinfection> data = savedInstanceState.GetString("Data").Deserialize<ModelData<LocationDisinfection>>();
                // The property list is rebuilt from the model by the controller instead of being
                // used as it came out of the deserialized object.
                data.Properties = mController.GetPropertiesWithData(data.Model);
                Data = data;

                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            } else {
                mId = Arguments.GetString("mId");
                // The form starts empty until the first successful fetch in OnResume replaces this
                // instance.
                Data = new ModelData< LocationDisinfection>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override void OnDestroy() {
            base.OnDestroy();
        }

        public override Android.Views.View OnCreateView( global::Android.Views.LayoutInflater inflater, global::Android.Views.ViewGroup container, global::Android.OS.Bundle savedInstanceState ) {
            var view = inflater.Inflate(Resource.Layout.fragment_house_activity, null );

            mRecyclerView = view.FindViewById< Android.Support.V7.Widget.RecyclerView >( Resource.Id.house_activity_recyclerview );

            mProgressBar= view.FindViewById<MILEZOProgressBar>( Resource.Id.house_activity_progressbar );

            // The adapter receives the same data and view-state instances held here, and it is
            // also assigned to the base class Adapter property.
            Adapter = mAdapter = new DisinfectionEditAdapter(mData);
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new Android.Support.V7.Widget.LinearLayoutManager(Activity, Android.Support.V7.Widget.LinearLayoutManager.Vertical, false));
            // Applies the offsets that OnSaveInstanceState stored.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Needed for OnCreateOptionsMenu to be called at all.
            HasOptionsMenu = true;

            return view;
        }

        public override void OnDestroyView() {
            base.OnDestroyView();
        }

        public async override void OnResume() {
            base.OnResume();

            // Subscribing here and unsubscribing in OnPause means these handlers only fire while
            // the fragment is resumed.
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.RowClicked += HandleRowClicked;

            // The record is fetched once, or again if a pause cancelled that load; after recreation
            // mIsFirstLoad is restored as false and the saved data is used instead.
            if ( mIsFirstLoad ) {
                IsLoading = true;
                var result = await mController.GetData(mId);
                HandleGetData( result );
                // For example, if OnPause cancels the request mid-await, IsCancelled is true, so
                // the next OnResume fetches again.
                mIsFirstLoad = result.IsCancelled;
                IsLoading = false;
            }
            // Reapplies all three UI states, because updates posted while the fragment was not
            // resumed were skipped.
            UpdateUiData();
            UpdateUiLoading();
            UpdateUiMenuSave();
        }

        public override void OnPause() {
            base.OnPause();

            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.RowClicked -= HandleRowClicked;

            // Cancelling the fetch here is what makes its result report IsCancelled in OnResume.
            mController.CancelAllRequests();
        }

        public override void OnCreateOptionsMenu(Android.Views.IMenu menu, Android.Views.MenuInflater inflater) {
            // The Save and Delete items are added only for users with write permission on location
            // activities.
            if( MilezoPermissionUtil.HasPermission( MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY ) ) {
                inflater.Inflate(Resource.Menu.menu_house_activity_edit, menu);
                // The item is kept so UpdateUiMenuSave can enable it once an edit is reported.
                mMenuSave = menu.FindItem( Resource.Id.house_activity_menu_save );
                mMenuSave.SetTitle( Strings.App_Save );
                mMenuDelete = menu.FindItem(Resource.Id.house_activity_menu_delete);
                mMenuDelete.SetTitle(Strings.App_Delete);

                UpdateUiMenuSave();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item ) {
            // Menu items are matched by their ids.
            if (mMenuSave.ItemId == item.ItemId) {
                SetData();
                return true;
            }

            if( mMenuDelete.ItemId == item.ItemId ) {
                DeleteData();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        private void HandlePropertyIsDirty( IObjProperty property, bool isDirty ) {
            // Any notification enables Save, whatever isDirty value is passed in.
            IsDirty = true;
        }

        private void HandleRowClicked( int position, ViewType type, IObjProperty property ) {
            HandleRowClick( position, type, property );
        }

        /// <summary>
        /// Only Success and Error are handled; any other state leaves Data unchanged and shows
        /// nothing.
        /// </summary>
        private void HandleGetData( MilezoEventArgs< ModelData< LocationDisinfection> > e ) {
            switch( e.State ) {
                case ResultState.Success:
                    Data = e.Data;
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK, null, null, null, null, null, null);
                    break;
            }
        }

        /// <summary>
        /// On success, the host activity returns Result.Ok with an empty intent to its caller and
        /// closes.
        /// </summary>
        private void HandleSetData( MilezoEventArgs e ) {
            switch( e.State ) {
                case ResultState.Success:
                    Activity?.SetResult(global::Android.App.Result.Ok, new Intent());
                    Activity?.Finish();
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK, null, null, null, null, null, null);
                    break;
            }
        }

        /// <summary>
        /// Handles the delete result the same way as a save: on success it returns Ok and closes
        /// the activity, and on error it shows an alert.
        /// </summary>
        private void HandleRemoveData( MilezoEventArgs e ) {
            switch (e.State) {
                case ResultState.Success:
                    Activity?.SetResult(global::Android.App.Result.Ok, new Intent());
                    Activity?.Finish();
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK, null, null, null, null, null, null);
                    break;
            }
        }

        private async void SetData() {
            // If any row's editing state reports an error, the first one found blocks the save and
            // its message is shown instead.
            MobErrorInfo errorInfo = mViewStates.Where( vs => vs.Value.HasError ).Select( vs => vs.Value.ErrorInfo ).FirstOrDefault();

            if ( errorInfo != null ) {
                CreateAndShowAlert(Strings.App_Error_Title, errorInfo.Message, Strings.App_OK, null, null, null, null, null, null);
            } else {
                IsLoading = true;
                // The whole ModelData is sent; IsLoading covers the await so the progress bar
                // stays visible while it runs.
                HandleSetData( await mController.SetData(mData) );
                IsLoading = false;
            }
        }

        private void DeleteData() {
            // The delete request runs only when the user confirms the dialog, and it uses the
            // loaded model's Id.
            CreateAndShowAlert(Strings.App_Confirmation, Strings.App_AreYouSure_Delete, Strings.App_OK, async (sender, e) => {
                IsLoading = true;
                HandleRemoveData(await mController.DeleteData(mData.Model.Id));
                IsLoading = false;
            }, Strings.App_Cancel, null, null, null, null);
        }
    }
}
