using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Support.Design.Widget;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Common.Toast;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Setup.Houses;
using MILEZO.MOB.Plugins.Main.Core.Setup.Wizard;
using MILEZO.MOB.Plugins.Main.UI.Setup.Houses.List;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Gesture;
using MILEZO.MOB.UI.Widget;
using TextView = Android.Widget.TextView;
using MOB.Common.Data;
using System.Collections.Generic;
using Object = Java.Lang.Object;
using System;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Wizard
{
	/// <summary>
	/// Wizard step listing the farm's houses. Edits are made on copies of the models, locations and
	/// silo locations, and only replace the real data in SetData when Done is pressed.
	/// </summary>
	class FarmWizardHouseFragment : ActionBarFragment, IOnStartDragListener, IFarmWizardFragment
	{
		#region Controls
		private MILEZOProgressBar mProgressBar;
		private RecyclerView mRecyclerViewList;
		private RecyclerView mRecyclerViewEdit;
		private RelativeLayout mLytEmpty;
		private LinearLayout mLytTop;
		private MilezoButton mBtnAdd;
		private Snackbar mSnackbar;
		#endregion

		#region Variables
		private HouseListViewAdapter mListAdapter;
		private HouseListEditAdapter mEditAdapter;
		/// <summary>
		/// The value -1 means no saved scroll offset. These offsets are saved in
		/// OnSaveInstanceState and applied again in OnCreateView.
		/// </summary>
		private int mListScrollX = -1, mListScrollY = -1, mEditScrollX = -1, mEditScrollY = -1;
		private IFarmWizardHouseListener mListener = null;
		#endregion
		#region Properties
		private FarmWizardController mController
		{
			get;
			set;
		}

		private List<HouseListLocationModel> mModels
		{
			get;
			set;
		}

		private List<HouseListLocationModel> mModelCopies
		{
			get;
			set;
		}

		private List<Location> mLocationCopies
		{
			get;
			set;
		}

		private List<SiloLocation> mSiloLocationCopies
		{
			get;
			set;
		}

		private bool mIsLoading
		{
			get;
			set;
		}

		private bool mIsEditing
		{
			get;
			set;
		}

		private bool mIsDirty
		{
			get;
			set;
		}

		private ItemTouchHelper mItemTouchHelper
		{
			set;
			get;
		}
		#endregion

		#region Interface properties
		internal static BaseFragment NewInstance()
		{
			return new FarmWizardHouseFragment();
		}

		public override string ActionBarTitle
		{
			get
			{
				return mController.HousePageTitle;
			}
		}

		public bool IsLoading
		{
			set
			{
				if (mIsLoading != value)
				{
					mIsLoading = value;
					UpdateUiLoading();
				}
			}
			get
			{
				return mIsLoading;
			}
		}

		private FarmWizardData mData
		{
			get;
			set;
		}

		/// <summary>
		/// The pager adapter may set this before the view exists. Each UpdateUi call does nothing
		/// until IsResumed, and OnResume repeats all of them.
		/// </summary>
		public FarmWizardData Data
		{
			set
			{
				mData = value;
				UpdateUiState();
				UpdateUiListData();
				UpdateUiEditData();

				// Has data, show the edit button in the action bar
				if (mData?.Locations?.Count > 0)
				{
					UpdateEditMenu();
				}
			}
			get
			{
				return mData;
			}
		}
		#endregion

		#region Utility methods
		/// <summary>
		/// Changes the state of the UI between isLoading and !isLoading
		/// </summary>
		private void UpdateUiLoading()
		{
			RunOnUiThread(() =>
			{
				// Views are only found in OnCreateView, so a posted update that runs before
				// resume, or after the fragment is torn down, would touch null controls.
				if (IsResumed) // Fragment must be attached else ProgressBar = null so gets a crash report in Google
				{
					mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
				}
			});
		}

		/// <summary>
		/// Update the UI state.
		/// </summary>
		private void UpdateUiState()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					// Update the buttons visually as needed
					mBtnAdd.Enabled = !mIsEditing;
					mLytTop.Visibility = mIsEditing ? ViewStates.Gone : ViewStates.Visible;

					// Update visibility of list and empty screen
					if (Data != null && Data.Locations != null && Data.Locations.Count > 0)
					{
						// List has data
						mLytEmpty.Visibility = ViewStates.Gone;
						mRecyclerViewList.Visibility = mIsEditing ? ViewStates.Gone : ViewStates.Visible;
						mRecyclerViewEdit.Visibility = mIsEditing ? ViewStates.Visible : ViewStates.Gone;
					}
					else
					{
						// List empty.
						mLytEmpty.Visibility = ViewStates.Visible;
						mRecyclerViewList.Visibility = ViewStates.Gone;
						mRecyclerViewEdit.Visibility = ViewStates.Gone;
					}
				}
			});
		}

		/// <summary>
		/// Update the List's UI state and data.
		/// </summary>
		private void UpdateUiListData()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					if(mListAdapter != null)
					{
						// Has data, just update the data
						mListAdapter.Datas = mModels;
						mListAdapter.NotifyDataSetChanged();

						// Check if the list isn't null and that there is at least 1 element
						if (mListAdapter.Datas != null && mRecyclerViewList != null)
						{
							// This scrolls to the last item. With an empty list the position is
							// -1.
							mRecyclerViewList.ScrollToPosition(mListAdapter.Datas.Count - 1);
						}
					}
				}
			});
		}

		/// <summary>
		/// Update the Edit's UI and data.
		/// </summary>
		private void UpdateUiEditData()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					if (mEditAdapter != null && mIsEditing)
					{
						// Copies are only taken when none exist, so a resume or data refresh in
						// edit mode keeps pending deletes and reorders. Copies restored from the
						// saved state are reused in the same way.
						if (mModelCopies == null && mLocationCopies == null && mSiloLocationCopies == null)
						{
							// Get copies of the data as a duplicate while in edit mode
							// to allow for undo and delete changes
							mModelCopies = mController.GetDataCopy(mModels);
							mLocationCopies = mController.GetDataCopy(Data.Locations);
							mSiloLocationCopies = mController.GetDataCopy(Data.SiloLocations);
						}

						// The edit adapter shares the copy list itself, so removals and inserts
						// through mEditAdapter.Datas also change mModelCopies.
						mEditAdapter.Datas = mModelCopies;
						mEditAdapter.NotifyDataSetChanged();
					}
				}
			});
		}

		public void UpdateUiToastStatus(string message)
		{
			RunOnUiThread(() =>
			{
				ShowMessage(message, ToastState.Success, Resource.Drawable.ico_toast_success, ToastLength.Long);
			});
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Handles an action bar Home on this fragment
		/// </summary>
		/// <returns>True if this fragment consumes the event, false to call the default behavior for Home in the activity.</returns>
		public bool HandleHomeAction()
		{
			// Check to make sure we're in the correct mode
			if (mIsEditing)
			{
				// Perform the action as required for this function
				mIsEditing = false;

				// Leaving edit mode through Home drops every copy, which discards the edits. The
				// next edit session copies the current data again.
				mModelCopies = null;
				mLocationCopies = null;
				mSiloLocationCopies = null;

				UpdateUiState();

				return true;
			}
			return false;
		}

		/// <summary>
		/// Edit the data
		/// </summary>
		public void HandleEditAction()
		{
			mIsEditing = true;
			UpdateUiState();
			UpdateUiEditData();
		}

		/// <summary>
		/// Done editing the data, save changes and update data.
		/// </summary>
		public void HandleDoneAction()
		{
			// mIsEditing must be false before SetData, because UpdateUiState inside it chooses
			// which list to show from this flag.
			mIsEditing = false;
			SetData();
		}
		#endregion 

		#region Overridden Methods
		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			if (mRecyclerViewList != null)
			{
				mListScrollX = mRecyclerViewList.ComputeHorizontalScrollOffset();
				mListScrollY = mRecyclerViewList.ComputeVerticalScrollOffset();
			}

			outState.PutInt("mListScrollX", mListScrollX);
			outState.PutInt("mListScrollY", mListScrollY);
			outState.PutInt("mEditScrollX", mEditScrollX);
			outState.PutInt("mEditScrollY", mEditScrollY);
			outState.PutBoolean("mIsDirty", mIsDirty);
			outState.PutBoolean("mIsEditing", mIsEditing);
			outState.PutBoolean("IsLoading", IsLoading);

			// Serialize is called on every list here, so the copy lists are saved as well when
			// they are null outside edit mode.
			outState.PutString("mModels", mModels.Serialize());
			outState.PutString("mModelCopies", mModelCopies.Serialize());
			outState.PutString("mLocationCopies", mLocationCopies.Serialize());
			outState.PutString("mSiloLocationCopies", mSiloLocationCopies.Serialize());
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			mController = AppState.Instance.Container.GetInstance<FarmWizardController>();

			if (savedInstanceState != null)
			{
				mListScrollX = savedInstanceState.GetInt("mListScrollX");
				mListScrollY = savedInstanceState.GetInt("mListScrollY");
				mEditScrollX = savedInstanceState.GetInt("mEditScrollX");
				mEditScrollY = savedInstanceState.GetInt("mEditScrollY");
				mIsDirty = savedInstanceState.GetBoolean("mIsDirty");
				mIsEditing = savedInstanceState.GetBoolean("mIsEditing");
				// Setting this through the property also calls UpdateUiLoading. That call does
				// nothing here, because the fragment is not resumed yet.
				IsLoading = savedInstanceState.GetBoolean("IsLoading");

				mModels = savedInstanceState.GetString("mModels").Deserialize<List<HouseListLocationModel>>();
				mModelCopies = savedInstanceState.GetString("mModelCopies").Deserialize<List<HouseListLocationModel>>();
				mLocationCopies = savedInstanceState.GetString("mLocationCopies").Deserialize<List<Location>>();
				mSiloLocationCopies = savedInstanceState.GetString("mSiloLocationCopies").Deserialize<List<SiloLocation>>();
			}
		}

		public override void OnAttach(Context context)
		{
			base.OnAttach(context);
			mListener = context as IFarmWizardHouseListener;
		}

		public override void OnDetach()
		{
			base.OnDetach();
			mListener = null;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// Inflate the layout for this fragment
			View view = inflater.Inflate(Resource.Layout.fragment_house_list, null);

			// Find everything
			mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.house_list_progressbar);
			mRecyclerViewList = view.FindViewById<RecyclerView>(Resource.Id.house_list_recyclerview_list);
			mRecyclerViewEdit = view.FindViewById<RecyclerView>(Resource.Id.house_list_recyclerview_edit);

			mLytEmpty = view.FindViewById<RelativeLayout>(Resource.Id.house_list_empty);

			var txtEmpty = view.FindViewById<TextView>(Resource.Id.house_list_empty_txt);
			txtEmpty.Text = MainStrings.HouseList_EmptyText;

			mLytTop = view.FindViewById<LinearLayout>(Resource.Id.house_list_layout_btn);
			mBtnAdd = view.FindViewById<MilezoButton>(Resource.Id.house_list_btnadd);
			mBtnAdd.Text = MainStrings.HouseList_AddButton;

			// List adapters
			mListAdapter = new HouseListViewAdapter();
			mEditAdapter = new HouseListEditAdapter();

			// Setup the recycler views for lists and edit
			mRecyclerViewList.SetAdapter(mListAdapter);
			mRecyclerViewList.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
			// These are scroll offsets, applied as child offsets before the adapter has items.
			// They start at -1 when no state was saved.
			mRecyclerViewList.OffsetChildrenHorizontal(mListScrollX);
			mRecyclerViewList.OffsetChildrenVertical(mListScrollY);
			mRecyclerViewList.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
			SetRecyclerViewHeightBasedOnChildren(mRecyclerViewList, mListAdapter);

			mRecyclerViewEdit.SetAdapter(mEditAdapter);
			mRecyclerViewEdit.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
			mRecyclerViewEdit.OffsetChildrenHorizontal(mEditScrollX);
			mRecyclerViewEdit.OffsetChildrenVertical(mEditScrollY);
			mRecyclerViewEdit.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
			SetRecyclerViewHeightBasedOnChildren(mRecyclerViewEdit, mEditAdapter);

			// Gestures for drag?
			var callback = new SimpleItemTouchHelperCallback(mEditAdapter);
			mItemTouchHelper = new ItemTouchHelper(callback);
			mItemTouchHelper.AttachToRecyclerView(mRecyclerViewEdit);

			// Setup Menu
			HasOptionsMenu = true;

			return view;
		}

		public override async void OnResume()
		{
			base.OnResume();
			mBtnAdd.Click += BtnAdd_Click;
			mListAdapter.ItemRowClicked += Adapter_ItemRowClicked;
			mEditAdapter.ItemStartReorder += Adapter_ItemRowStartReorder;
			mEditAdapter.ItemEndReorder += Adapter_ItemRowEndReorder;
			mEditAdapter.ItemRemoveClicked += Adapter_ItemRemoveClicked;
			mEditAdapter.ItemMoved += Adapter_ItemMoved; ;

			// Check that is it actually set
			if (Data != null)
			{
				// The await lets OnResume return before the models arrive, so the UpdateUi calls
				// below run with whatever mModels holds at that point.
				var state = await mController.GetLocationData(Data.Locations);
				HandleOnGetHouseInformation(state);
			}

			UpdateUiState();
			UpdateUiListData();
			UpdateUiEditData();

			// Has data, show the edit button in the action bar
			if (Data?.Locations?.Count > 0)
			{
				UpdateEditMenu();
			}
		}

		public override void OnPause()
		{
			base.OnPause();
			// Remove any pending Snackbars
			if (mSnackbar != null)
			{
				mSnackbar.Dismiss();
				mSnackbar = null;
			}

			// Handlers are attached in OnResume and removed here, so they stay paired and never
			// subscribe twice.
			mBtnAdd.Click -= BtnAdd_Click;
			mListAdapter.ItemRowClicked -= Adapter_ItemRowClicked;
			mEditAdapter.ItemStartReorder -= Adapter_ItemRowStartReorder;
			mEditAdapter.ItemEndReorder -= Adapter_ItemRowEndReorder;
			mEditAdapter.ItemRemoveClicked -= Adapter_ItemRemoveClicked;
			mEditAdapter.ItemMoved -= Adapter_ItemMoved; 
			HideSoftKeyboard(View);
		}

		public override void OnStop()
		{
			base.OnStop();
			// Pending controller requests are cancelled once the fragment is no longer visible.
			mController.CancelAllRequests();
		}
		#endregion Overridden Methods

		#region Private Methods
		/// <summary>
		/// Shows the edit menu
		/// </summary>
		private void UpdateEditMenu()
		{
			if (mListener != null)
			{
				mListener.SetHouseCompletedState(Data != null && Data.Locations != null && Data.Locations.Count > 0);
			}
		}

		/// <summary>
		/// Updates the done menu and its states
		/// </summary>
		private void UpdateDoneMenu()
		{
			if (mListener != null)
			{
				mListener.SetHouseMenuDoneState(mIsDirty);
			}
		}

		/// <summary>
		/// Set edited data and update the UI state.
		/// </summary>
		private void SetData()
		{
			IsLoading = true;

			// The edited models, locations and silo locations replace the live data together,
			// which keeps the three lists lined up by position.
			mModels = mEditAdapter.Datas;
			// mData is used without a null check, so Data must be set before Done is pressed.
			mData.Locations = mLocationCopies;
			mData.SiloLocations = mSiloLocationCopies;

			// Remove the old edit data copies
			mModelCopies = null;
			mLocationCopies = null;
			mSiloLocationCopies = null;

			UpdateUiListData();
			UpdateUiState();
			UpdateEditMenu();

			UpdateUiToastStatus(MainStrings.HouseList_HousesEdited);

			IsLoading = false;
		}
		#endregion

		#region Async OAuth
		private void HandleOnGetHouseInformation(MilezoEventArgs<List<HouseListLocationModel>> e)
		{
			switch (e.State)
			{
				case ResultState.Busy:
					break;
				case ResultState.Success:
					mModels = e.Data;
					break;
				case ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
					break;
			}
		}
		#endregion Async OAuth
		#region Events
		private void BtnAdd_Click(object sender, EventArgs e)
		{
			// Check that there is a listener
			if (!IsLoading && mListener != null)
			{
				mListener.PerformAddHouse();
			}
		}

		private void Adapter_ItemRowClicked(string id)
		{
			if (!IsLoading && mListener != null)
			{
				mListener.PerformEditHouse(id);
			}
		}

		private void Adapter_ItemRowStartReorder(HouseListEditAdapter.ItemHolder viewHolder, int position)
		{
			OnStartDrag(viewHolder);
		}

		private void Adapter_ItemRowEndReorder(int position)
		{
			// position == -1 means that something wrong happened.  Most likely not attached
			// to parent
			if (position < 0)
				return;

			// Mark the data as having been modified
			mIsDirty = true;
			UpdateDoneMenu();
		}

		private void Adapter_ItemRemoveClicked(int position)
		{
			// Get the model
			HouseListLocationModel houseModel = mEditAdapter.Datas[position];
			// mLocationCopies must follow the same order as the edit adapter's list, because a
			// single position indexes both lists.
			Location house = mLocationCopies[position];
			// Find silo location id(s) with the location id value.
			IEnumerable<SiloLocation> siloLocations = mSiloLocationCopies.Where(c => c.LocationId == house.Id).ToList();

			mLocationCopies.RemoveAt(position);
			// Remove the silo location associated with the location id.
			mSiloLocationCopies.RemoveAll(s => s.LocationId == house.Id);
			mEditAdapter.Datas.RemoveAt(position);
			mEditAdapter.NotifyItemRemoved(position);
			// Undo puts back the dirty state from before this delete. Undoing the only change
			// therefore also turns Done off again.
			bool previousDirtyFlag = mIsDirty;
			List<Location> locationCopies = mLocationCopies;
			// Provide the undo functionality
			if (UIHelper.FindSuitableParent(View) != null)
			{
				mSnackbar = Snackbar.Make(View, string.Format(Strings.App_SnackBar_Deleted, houseModel.Name), Snackbar.LengthLong);
				mSnackbar.SetAction(Strings.App_SnackBar_Undo, (sender) =>
				{
					// OnPause dismisses the snackbar, so undo only applies while this fragment is
					// still showing.
					if (IsResumed && mLocationCopies == locationCopies)
					{
						// Add the location
						mLocationCopies.Insert(position, house);
						// Add the silo location 
						mSiloLocationCopies.AddRange(siloLocations); 
						mEditAdapter.Datas.Insert(position, houseModel);
						mEditAdapter.NotifyItemInserted(position);
						mIsDirty = previousDirtyFlag;
						UpdateDoneMenu();
						mSnackbar = null;
					}
				});
				mSnackbar.SetActionTextColor(ContextCompat.GetColor(Context, Resource.Color.textview_white_normal));
				TextView textView = (TextView)mSnackbar.View.FindViewById(Resource.Id.snackbar_text);
				if(textView != null)
				{
					textView.SetTextColor(new Color(ContextCompat.GetColor(Context, Resource.Color.textview_white_normal)));
				}
				mSnackbar.Show();
			}

			// Dirty data
			mIsDirty = true;
			UpdateDoneMenu();
		}

		/// <summary>
		/// Dragging and dropping in the list has occurred.
		/// </summary>
		/// <param name="fromPosition">Item's current position</param>
		/// <param name="toPosition">Item's desired position</param>
		private void Adapter_ItemMoved(int fromPosition, int toPosition)
		{
			// Need to flip the models
			HouseListLocationModel modelFrom = mEditAdapter.Datas[fromPosition];
			HouseListLocationModel modelTo = mEditAdapter.Datas[toPosition];

			// Reposition the models in the edit list
			mEditAdapter.Datas[fromPosition] = modelTo;
			mEditAdapter.Datas[toPosition] = modelFrom;

			// Reset the locations
			mController.ReorderData(mLocationCopies, fromPosition, toPosition);

            mEditAdapter.NotifyItemMoved(fromPosition, toPosition);
		}
		#endregion Events

		#region Gestures
		public void OnStartDrag(RecyclerView.ViewHolder viewHolder)
		{
			// Only view holders that implement the touch-helper interface can start a drag.
			if (viewHolder is IItemTouchHelperViewHolder)
			{
				mItemTouchHelper.StartDrag(viewHolder);
			}
		}
		#endregion
	}
}
