/*
 * Runs the name-editing screen. A controller from the app container loads a user model,
 * ChangeNameAdapter lists it for editing, and the Save item sends the model back once an edit has
 * been reported. The IsLoading, Data and IsDirty setters reach the views through three UI methods
 * that post to the UI thread and act only while resumed, so OnResume repeats them.
 * OnSaveInstanceState stores scroll offsets, flags, the serialized model and view states, and
 * OnCreate restores them, rebuilding properties through the controller.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Data.Property;
using MOB.Common;
using MOB.Common.Data;
using MOB.Common.Error;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Users.ChangeName;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Support.V7.Widget;

namespace MILEZO.MOB.Plugins.Main.UI.Users.ChangeName
{
    public class ChangeNameFragment : PropertyEditingFragment
    {
        // Controls
        RecyclerView mRecyclerView;
        MILEZOProgressBar mProgressBar;
        IMenuItem mMenuSave;

        // Params
        bool mIsFirstLoad = true;
        /// <summary>
        /// Both offsets start at -1 until a save captures the list's real scroll position.
        /// </summary>
        int mScrollX = -1;
        int mScrollY = -1;

        // Controller
        ChangeNameController mController;

        // UI
        ChangeNameAdapter mAdapter;
        /// <summary>
        /// View states keyed by string; they are shared with the adapter, saved in the bundle, and
        /// checked for errors before saving.
        /// </summary>
        Dictionary<string, PropertyEditingState> mViewStates;


        // Properties
        bool mIsLoading = false;

        /// <summary>
        /// Assigning the current value is ignored, so the progress bar is updated only on a change.
        /// </summary>
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }



        ModelData<User> mData;

        /// <summary>
        /// Reference comparison: the same model instance assigned twice triggers one update.
        /// </summary>
        public ModelData<User> Data
        {
            get { return mData; }
            set
            {
                if (mData != value)
                {
                    mData = value;
					UpdateUiData();
                }
            }
        }

        bool mIsDirty = false;

        /// <summary>
        /// This setter refreshes the Save item on every assignment, changed or not.
        /// </summary>
        bool IsDirty
        {
            get { return mIsDirty; }
            set
            {
                mIsDirty = value;
				UpdateUiMenuSave();
            }
        }

		#region Ui Load
		void UpdateUiLoading()
		{
			// Posted to the UI thread and applied only while resumed, because the views may be
			// gone; OnResume calls it again.
			RunOnUiThread(() =>
				{
					if (IsResumed)
					{
						mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
					}
				});    
		}

		void UpdateUiData()
		{
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    // The adapter exists only after OnCreateView, so a Data set in OnCreate
                    // reaches it later through OnResume.
                    if (mAdapter != null)
                    {
                        mAdapter.Datas = mData;
                    }
                }
            });
		}

		void UpdateUiMenuSave()
		{
			RunOnUiThread(() =>
				{
					// Until OnCreateOptionsMenu has run there is no item to enable, and that
					// method calls this itself.
					if (IsResumed && mMenuSave != null)
					{
						mMenuSave.SetEnabled(IsDirty);
					}
				});    
		}

		#endregion
        // Constructors
        #region Constructors
        public static ChangeNameFragment NewInstance()
        {
            // Created with an empty argument bundle; nothing is passed in.
            ChangeNameFragment frag = new ChangeNameFragment();
            Bundle args = new Bundle();
            frag.Arguments = args;
            return (frag);
        }
		#endregion

		#region State Management

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			// Without a list view, the offsets from the last save or restore are written
			// unchanged.
			if (mRecyclerView != null)
			{
				mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
				mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
			}

			outState.PutInt("mScrollX", mScrollX);
			outState.PutInt("mScrollY", mScrollY);

			// Controller Data
			outState.PutBoolean("IsDirty", IsDirty);

			outState.PutBoolean("isFirstLoad", mIsFirstLoad);

			// UI Data
			outState.PutBoolean("IsLoading", IsLoading);
			// Stored as a string; OnCreate deserializes it and asks the controller to rebuild its
			// properties.
			outState.PutString("Data", Data.Serialize());

			if (mAdapter != null)
			{
				// Uses the adapter's dictionary so view states changed since creation are saved.
				mViewStates = mAdapter.ViewStates;
			}

			outState.PutString("ViewStates", mViewStates.Serialize());
		}

		#endregion

		#region Fragment Life Cycle

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Get the Controller
            mController = AppState.Instance.Container.GetInstance<ChangeNameController>();
			ActionBarTitle = mController.Title;

			if (savedInstanceState != null)
			{
				mScrollX = savedInstanceState.GetInt("mScrollX");
				mScrollY = savedInstanceState.GetInt("mScrollY");

				// Controller Data
				IsDirty = savedInstanceState.GetBoolean("IsDirty");

				mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");

				// UI Data
				IsLoading = false;

				var data = savedInstanceState.GetString("Data").Deserialize<ModelData<User>>();
				// Properties are not stored in the bundle; the controller rebuilds them from the
				// deserialized model.
				data.Properties = mController.GetPropertiesWithData(data.Model);
				this.Data = data;

				mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();

			}
			else
			{
				// Empty model and view states until the first load in OnResume succeeds.
				this.Data = new ModelData<User>();
				mViewStates = new Dictionary<string, PropertyEditingState>();
			}
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
		}

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
			// Inflate
			var view = inflater.Inflate(Resource.Layout.fragment_changename, null);

			#region Find Controls

			// View View Controls
			mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.changename_recyclerview);
			mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.changename_progressbar);

			#endregion

            // RecyclerView
			this.Adapter = mAdapter = new ChangeNameAdapter(mData);
			// View states are given to the adapter before it is attached to the list.
			mAdapter.ViewStates = mViewStates;
			mRecyclerView.SetAdapter(mAdapter);
			mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
			// Moves the laid-out children by the offsets restored in OnCreate.
			mRecyclerView.OffsetChildrenHorizontal(mScrollX);
			mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

			// Required for OnCreateOptionsMenu to be called and the Save item to appear.
			HasOptionsMenu = true;

			return (view);
        }

		public override void OnDestroyView()
		{
			base.OnDestroyView();
		}

        public override async void OnResume()
		{
			base.OnResume();

			// Subscribe Events
			mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
			mAdapter.RowClicked += HandleRowClicked;

			if (mIsFirstLoad)
			{
				IsLoading = true;
				// The fragment may pause while this is awaited; UI updates from the result are
				// then deferred to the next resume.
				var result = await mController.GetData();
				HandleGetData(result);
				// Cleared even when the load failed, so a failed load is not retried on the next
				// resume; kept when a pause cancelled the request, so the next resume loads again.
				mIsFirstLoad = result.IsCancelled;
				IsLoading = false;
			}

			// Pushes Data, loading and Save state that could not be applied while the fragment was
			// not resumed.
			UpdateUiData();
			UpdateUiLoading();
			UpdateUiMenuSave();
		}

		public override void OnPause()
		{
			base.OnPause();

			mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
			mAdapter.RowClicked -= HandleRowClicked;

			// Pending requests to the controller are cancelled on every pause.
			mController.CancelAllRequests();

		}
        #endregion      

        #region Menu Creation

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			inflater.Inflate(Resource.Menu.menu_changename, menu);
			mMenuSave = menu.FindItem(Resource.Id.changename_menu_save);
			mMenuSave.SetTitle(Strings.App_Save);
			// Applies IsDirty to the freshly found Save item.
			UpdateUiMenuSave();
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// Only the Save item is handled; other items fall through to the base class.
			if (mMenuSave.ItemId == item.ItemId)
			{
				SetData();
				return true;
			}

			return base.OnOptionsItemSelected(item);
		}
		#endregion


		#region Event Handling
		void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
		{
			// Any notification enables Save regardless of isDirty; IsDirty is never reset to false
			// here.
			IsDirty = true;
		}

		void HandleOnDataUpdated(MilezoEventArgs<ModelData<User>> e)
		{
			HandleGetData(e);
		}

		void HandleRowClicked(int position, ViewType type, IObjProperty property)
		{
			HandleRowClick(position, type, property);
		}
        
        /// <summary>
        /// Success replaces Data and Error shows an alert; every other state is ignored.
        /// </summary>
        void HandleGetData(MilezoEventArgs<ModelData<User>> e)
		{
			switch (e.State)
			{
				case (ResultState.Success):
					Data = e.Data;
					break;

				case (ResultState.Error):
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message);
					break;
			}
		}

		void HandleSetData(MilezoEventArgs e)
		{
			switch (e.State)
			{
				case (ResultState.Success):
					// Without an attached activity the result is not set and nothing is closed.
					if (Activity != null)
					{
						// The caller receives Ok with an empty intent before this screen finishes.
						Activity.SetResult(Result.Ok, new Intent());
						Activity.Finish();
					}
					break;

				case (ResultState.Error):
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message);
					break;
			}
		}

		async void SetData()
		{
			// First view state flagged with an error; when several exist, dictionary order picks
			// the message shown.
			var checkErr = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
			if (checkErr != null)
			{
				CreateAndShowAlert(Strings.App_Error_Title, checkErr.Message);
			}
			else
			{
				IsLoading = true;
				// Saves the current model, then either closes the activity or shows an alert; the
				// spinner is hidden afterwards.
				HandleSetData(await mController.SetData(mData));
				IsLoading = false;
			}
		}

        #endregion      
    }
}
