/*
 * Hosts the edit screen for a single hardware issue. On the first resume it loads the record by id
 * through HardwareIssueEditController, lists its properties in a RecyclerView through
 * HardwareIssueEditAdapter, and saves or deletes the record from the options menu. The Data,
 * IsLoading and IsDirty setters push each change to the UI on the UI thread, but only while the
 * fragment is resumed, so OnResume replays all three updates. The serialized record, scroll
 * offsets, flags and per-property editing states go into the saved bundle and are read back in
 * OnCreate. OnCreateView then hands them to a new adapter, and a successful save or delete
 * finishes the host activity with Result.Ok.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using Android.Support.V7.Widget;

using Android.Content;
using Android.App;

using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;

using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Model;


using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.HardwareIssues;
using MILEZO.MOB.Data.Farms.Activities.HardwareIssues;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity
{
    public class HardwareIssueEditFragment : PropertyEditingFragment
    {
        private RecyclerView mRecyclerView;
        private MILEZOProgressBar mProgressBar;

        private IMenuItem mMenuSave, mMenuDelete;

        /// <summary>
        /// Stays true until a load returns without being cancelled, so a load cut short by OnPause
        /// is tried again on the next resume.
        /// </summary>
        private bool mIsFirstLoad = true;
        /// <summary>
        /// -1 means no offset has been captured yet; real values are only taken in
        /// OnSaveInstanceState.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        private string mId;
        private HardwareIssueEditController mController;
        private HardwareIssueEditAdapter mAdapter;
        /// <summary>
        /// Per-property editing states; SetData refuses to save while any entry reports an error,
        /// and the dictionary is carried through recreation as a serialized string.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        private bool mIsLoading;
        public bool IsLoading
        {
            get => mIsLoading;
            set
            {
                // Only a real change reaches the UI, so setting the same value again does not
                // queue another progress bar update.
                if( mIsLoading != value )
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        private ModelData<FarmHardwareIssue> mData;
        public ModelData<FarmHardwareIssue> Data
        {
            get => mData;
            set
            {
                if( mData != value )
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        private bool mIsDirty;
        /// <summary>
        /// Unlike the other setters, this refreshes the Save item on every assignment, even when
        /// the value is unchanged.
        /// </summary>
        private bool IsDirty
        {
            get => mIsDirty;
            set
            {
                mIsDirty = value;
                UpdateUiMenuSave();
            }
        }

        private void UpdateUiLoading()
        {
            RunOnUiThread( () =>
            {
                // Updates made while the fragment is not resumed are dropped here; OnResume calls
                // this again to catch up.
                if(IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            } );
        }

        private void UpdateUiData()
        {
            RunOnUiThread( () =>
            {
                // The adapter exists only after OnCreateView, so data set earlier in OnCreate is
                // applied later through the adapter constructor or OnResume.
                if(IsResumed && mAdapter != null)
                {
                    mAdapter.Datas = mData;
                }
            } );
        }

        private void UpdateUiMenuSave()
        {
            RunOnUiThread( () =>
            {
                if(IsResumed && mMenuSave != null)
                {
                    // Save is enabled only while there are unsaved edits.
                    mMenuSave.SetEnabled( IsDirty );
                }
            } );
        }

        /// <summary>
        /// The id goes into the fragment arguments so it survives recreation; OnCreate reads it
        /// back under the same key when there is no saved state.
        /// </summary>
        public static HardwareIssueEditFragment NewInstance( string id )
        {
            var f = new HardwareIssueEditFragment();
            var args = new Bundle();
            args.PutString( "mId", id );
            f.Arguments = args;
            return f;
        }

        public override void OnSaveInstanceState( Bundle outState )
        {
            base.OnSaveInstanceState( outState );

            // Offsets are refreshed only while the view exists; otherwise the last captured
            // values, or -1, are saved.
            if( mRecyclerView != null )
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt( "mScrollX", mScrollX );
            outState.PutInt( "mScrollY", mScrollY );

            outState.PutString( "mId", mId );

            outState.PutBoolean( "IsDirty", this.IsDirty );
            outState.PutBoolean( "isFirstLoad", mIsFirstLoad );
            outState.PutBoolean( "IsLoading", IsLoading );

            // The record is stored as a string, and OnCreate rebuilds its Properties from the
            // controller after deserializing it.
            outState.PutString( "Data", Data.Serialize() );

            // Takes the adapter's current states so edits made in the list are kept; without an
            // adapter, the states restored or created in OnCreate are saved.
            if(mAdapter != null)
            {
                mViewStates = mAdapter.ViewStates;
            }

            outState.PutString( "ViewStates", mViewStates.Serialize() );
        }

        public override void OnCreate( Bundle savedInstanceState )
        {
            base.OnCreate( savedInstanceState );

            // The controller comes from the application container and supplies the title, property
            // definitions and the load, save and delete calls.
            mController = AppState.Instance.Container.GetInstance<HardwareIssueEditController>();
            ActionBarTitle = mController.Title;

            if(savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt( "mScrollX" );
                mScrollY = savedInstanceState.GetInt( "mScrollY" );

                mId = savedInstanceState.GetString( "mId" );

                IsDirty = savedInstanceState.GetBoolean( "IsDirty" );
                mIsFirstLoad = savedInstanceState.GetBoolean( "isFirstLoad" );
                // The saved IsLoading value is not restored; the flag starts false here.
                IsLoading = false;

                var data = savedInstanceState.GetString( "Data" ).Deserialize<ModelData<FarmHardwareIssue>>();
                // Property definitions are rebuilt from the deserialized model before the data is
                // published.
                data.Properties = mController.GetPropertiesWithData( data.Model );
                Data = data;

                mViewStates = savedInstanceState.GetString( "ViewStates" ).Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                // First creation: the id comes only from the arguments set by NewInstance.
                mId = this.Arguments.GetString( "mId" );

                // Starts with an empty record, which the first-resume load replaces on success.
                Data = new ModelData<FarmHardwareIssue>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView( LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState )
        {
            var view = inflater.Inflate( Resource.Layout.fragment_farm_activity, null );

            mRecyclerView = view.FindViewById<RecyclerView>( Resource.Id.farm_activity_recyclerview );
            mProgressBar = view.FindViewById<MILEZOProgressBar>( Resource.Id.farm_activity_progressbar );

            // The adapter starts with whatever Data holds now, which is empty on first creation or
            // the restored record, and it receives the view states from OnCreate.
            Adapter = mAdapter = new HardwareIssueEditAdapter( mData );
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter( mAdapter );
            mRecyclerView.SetLayoutManager( new LinearLayoutManager( Activity, LinearLayoutManager.Vertical, false ) );
            // Reapplies the offsets captured in OnSaveInstanceState; on first creation these are
            // -1.
            mRecyclerView.OffsetChildrenHorizontal( mScrollX );
            mRecyclerView.OffsetChildrenVertical( mScrollY );
            mRecyclerView.AddItemDecoration( new MILEZODividerItemDecoration( Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider ) );

            // The options menu, and with it Save and Delete, is offered only to users with write
            // permission for farm activities.
            this.HasOptionsMenu = MilezoPermissionUtil.HasPermission( MilezoPermissionUtil.WRITE_FARM_ACTIVITY );

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public override async void OnResume()
        {
            base.OnResume();

            // Handlers are attached here and detached in OnPause, so each resume cycle registers
            // them exactly once.
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.RowClicked += HandleRowClicked;

            if(mIsFirstLoad)
            {
                IsLoading = true;
                var e = await mController.GetData( mId );
                HandleGetData( e );
                // A cancelled load, for example one stopped by CancelAllRequests in OnPause, keeps
                // the flag true so the next resume retries; any other outcome, including an error,
                // clears it.
                mIsFirstLoad = e.IsCancelled;
                IsLoading = false;
            }

            // Replays updates that the setters skipped while the fragment was not resumed.
            UpdateUiData();
            UpdateUiLoading();
            UpdateUiMenuSave();
        }

        public override void OnPause()
        {
            base.OnPause();

            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.RowClicked -= HandleRowClicked;

            // Pending controller requests are cancelled when the screen leaves the foreground,
            // which the first-load logic in OnResume relies on.
            mController.CancelAllRequests();
        }
        
        public override void OnCreateOptionsMenu( IMenu menu, MenuInflater inflater )
        {
            // Uses the same permission check as HasOptionsMenu in OnCreateView.
            if(MilezoPermissionUtil.HasPermission( MilezoPermissionUtil.WRITE_FARM_ACTIVITY ))
            {
                inflater.Inflate( Resource.Menu.menu_farm_activity_edit, menu );

                mMenuSave = menu.FindItem( Resource.Id.farm_activity_menu_save );
                mMenuSave.SetTitle( Strings.App_Save );

                mMenuDelete = menu.FindItem( Resource.Id.farm_activity_menu_delete );
                mMenuDelete.SetTitle( Strings.App_Delete );

                // Sets the initial enabled state of Save from the current dirty flag.
                UpdateUiMenuSave();
            }
        }

        public override bool OnOptionsItemSelected( IMenuItem item )
        {
            // Items are matched by id against the menu items captured in OnCreateOptionsMenu.
            if(mMenuSave.ItemId == item.ItemId)
            {
                SetData();
                return true;
            }
            else if(mMenuDelete.ItemId == item.ItemId)
            {
                DeleteData();
                return true;
            }
            else
            {
                return base.OnOptionsItemSelected( item );
            }
        }

        /// <summary>
        /// Any notification marks the form dirty; the isDirty argument is not read, so this handler
        /// never clears the flag.
        /// </summary>
        void HandlePropertyIsDirty( IObjProperty property, bool isDirty )
        {
            IsDirty = true;
        }

        void HandleRowClicked( int position, ViewType type, IObjProperty property )
        {
            // Forwards row clicks to the base class handling.
            HandleRowClick( position, type, property );
        }

        #region Events

        private void HandleGetData( MilezoEventArgs<ModelData<FarmHardwareIssue>> e )
        {
            // States other than Success and Error leave Data and the screen unchanged.
            switch(e.State)
            {
                case ResultState.Success:
                    Data = e.Data;
                    break;

                case ResultState.Error:
                    CreateAndShowAlert( Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK );
                    break;
            }
        }

        private void HandleSetData( MilezoEventArgs e )
        {
            switch(e.State)
            {
                case ResultState.Success:
                    // Reports success to the calling activity before closing the screen.
                    Activity?.SetResult( Result.Ok, new Intent() );
                    Activity?.Finish();
                    break;

                case ResultState.Error:
                    CreateAndShowAlert( Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK );
                    break;
            }
        }

        private void HandleRemoveData( MilezoEventArgs e )
        {
            switch (e.State)
            {
                case ResultState.Success:
                    Activity?.SetResult(Result.Ok, new Intent());
                    Activity?.Finish();
                    break;

                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }
        #endregion

        private async void SetData()
        {
            // The first property with a validation error blocks the save, and its message is
            // shown; properties without errors are not sent anywhere here.
            var errInfo = mViewStates.Where( vs => vs.Value.HasError ).Select( vs => vs.Value.ErrorInfo ).FirstOrDefault();

            if(errInfo != null)
            {
                CreateAndShowAlert( Strings.App_Error_Title, errInfo.Message, Strings.App_OK );
                return;
            }

            IsLoading = true;
            // Sends the whole current record; a failure keeps the screen open and shows the error
            // message.
            var e = await mController.SetData( mData );
            HandleSetData( e );
            IsLoading = false;
        }

        private void DeleteData()
        {
            // The delete request runs only from the confirmation dialog's OK button; Cancel does
            // nothing.
            EventHandler<Android.Content.DialogClickEventArgs> handler = async (s, e) =>
            {
                IsLoading = true;
                // The record is removed by the Id of the loaded model.
                var result = await mController.DeleteData( mData.Model.Id );
                HandleRemoveData( result );
                IsLoading = false;
            };

            CreateAndShowAlert( Strings.App_Confirmation, Strings.App_AreYouSure_Delete, Strings.App_OK, handler, Strings.App_Cancel );
        }
    }
}
