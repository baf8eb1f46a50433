using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Productions.Common.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.Common.Activities.Moves;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveIns;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Moves;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using MOB.Common.Error;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Moves.Edit
{
	internal abstract class BaseMoveEditFragment<TData, TDataManager, THouseEmptyData, THouseEmptyDataManager, TMoveInData, TMoveInDataManager> : PropertyEditingFragment
		where TData : class, IMove, new()
		where TDataManager : IFarmContextModelManager<TData>
		where THouseEmptyData : class, IHouseEmpty, new()
		where THouseEmptyDataManager : IFarmContextModelManager<THouseEmptyData>
		where TMoveInData : class, IMoveIn, new()
		where TMoveInDataManager : IFarmContextModelManager<TMoveInData>
	{
		#region Variables
		private MILEZOProgressBar mProgressBar;
		private RecyclerView mRecyclerView;

		protected IMenuItem mMenuSave;
		protected IMenuItem mMenuDelete;

		protected BaseMoveController<TData, TDataManager, THouseEmptyData, THouseEmptyDataManager, TMoveInData, TMoveInDataManager> mController;
		protected BaseMoveEditAdapter<TData> mAdapter;

		private MoveData<TData> mData;
		private string mId;
		private bool mIsLoading;
		private bool mIsDirty;

		protected Dictionary<string, PropertyEditingState> mViewStates;

		private bool mIsFirstLoad = true;
		private int mScrollX = -1;
		private int mScrollY = -1;
		#endregion

		#region Child Methods
		public abstract BaseMoveController<TData, TDataManager, THouseEmptyData, THouseEmptyDataManager, TMoveInData, TMoveInDataManager> GetController();
		public abstract BaseMoveEditAdapter<TData> GetAdapter();
		#endregion

		#region Access Methods
		/// <summary>
		/// Gets or sets a value indicating whether this instance is loading.
		/// </summary>
		/// <value><c>true</c> if this instance is loading; otherwise, <c>false</c>.</value>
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

		/// <summary>
		/// Gets or sets the data.
		/// </summary>
		/// <value>The data.</value>
		public MoveData<TData> Data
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

		/// <summary>
		/// Gets or sets a value indicating whether this instance is dirty.
		/// </summary>
		/// <value><c>true</c> if this instance is dirty; otherwise, <c>false</c>.</value>
		private bool IsDirty
		{
			get { return mIsDirty; }
			set
			{
				mIsDirty = value;
				UpdateUiMenuSave();
			}
		}
		#endregion

		#region Update Methods
		/// <summary>
		/// Updates the user interface loading.
		/// </summary>
		private void UpdateUiLoading()
		{
			// The setters can run from async continuations, so the view work is posted to the UI
			// thread. It is skipped while the fragment is not resumed, because the views may not
			// exist yet.
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
				}
			});
		}

		/// <summary>
		/// Updates the user interface data.
		/// </summary>
		private void UpdateUiData()
		{
			RunOnUiThread(() =>
			{
				// The adapter is created in OnCreateView, but Data is set earlier, in OnCreate.
				// This null check covers that gap.
				if (IsResumed && mAdapter != null)
				{
					mAdapter.Datas = Data.ModelData;
				}
			});
		}

		/// <summary>
		/// Updates the user interface menu save.
		/// </summary>
		private void UpdateUiMenuSave()
		{
			RunOnUiThread(() =>
			{
				// The menu item is null until OnCreateOptionsMenu runs, and it stays null without
				// write permission.
				if (IsResumed && mMenuSave != null)
				{
					mMenuSave.SetEnabled(IsDirty);
				}
			});
		}
		#endregion

		#region Create Methods
		/// <summary>
		/// Creates the argument.
		/// </summary>
		/// <returns>The argument.</returns>
		public static Bundle CreateArgument(string id)
		{
			Bundle args = new Bundle();
			// The key "mId" must match the one read in OnCreate on a first start.
			args.PutString("mId", id);

			return args;
		}
		#endregion

		#region Application Methods
		/// <summary>
		/// Ons the save instance state.
		/// </summary>
		/// <param name="outState">Out state.</param>
		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			if (mRecyclerView != null)
			{
				mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
				mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
			}

			outState.PutInt("mScrollX", mScrollX);
			outState.PutInt("mScrollY", mScrollY);
			outState.PutString("mId", mId);
			outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
			outState.PutBoolean("IsDirty", IsDirty);
			outState.PutBoolean("IsLoading", IsLoading);
			// Data is stored as a string built by the controller; OnCreate hands the same string
			// back to mController.RestoreInstance, so the two must stay in step.
			outState.PutString("Data", mController.SaveInstanceState(Data));

			if (mAdapter != null)
			{
				mViewStates = mAdapter.ViewStates;
			}

			// mViewStates is taken from the adapter first, so field errors and edits made since
			// the last save are kept across rotation.
			outState.PutString("ViewStates", mViewStates.Serialize());
		}

		/// <summary>
		/// Ons the create.
		/// </summary>
		/// <param name="savedInstanceState">Saved instance state.</param>
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			mController = GetController();
			// IsEdit is set before anything uses the controller, so every later call treats the
			// record as an existing one.
			mController.IsEdit = true;
			ActionBarTitle = mController.Title;

			if (savedInstanceState == null)
			{
				mId = Arguments.GetString("mId");
				Data = new MoveData<TData>();

				mViewStates = new Dictionary<string, PropertyEditingState>();
			}
			else
			{
				mScrollX = savedInstanceState.GetInt("mScrollX");
				mScrollY = savedInstanceState.GetInt("mScrollY");
				mId = savedInstanceState.GetString("mId");
				mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
				// IsDirty is restored and IsLoading cleared through their setters. Their UI updates are
				// skipped here because the fragment is not resumed yet, and OnResume applies them.
				IsDirty = savedInstanceState.GetBoolean("IsDirty");
				IsLoading = false;
				Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
				// The dictionary is restored here and given to the new adapter in OnCreateView, so
				// fields that had errors still show them and still block saving.
				mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
			}
		}

		/// <summary>
		/// Ons the create view.
		/// </summary>
		/// <returns>The create view.</returns>
		/// <param name="inflater">Inflater.</param>
		/// <param name="container">Container.</param>
		/// <param name="savedInstanceState">Saved instance state.</param>
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View root = inflater.Inflate(Resource.Layout.fragment_production_activity, null);

			// Gets the views.
			mRecyclerView = root.FindViewById<RecyclerView>(Resource.Id.production_activity_recyclerview);
			mProgressBar = root.FindViewById<MILEZOProgressBar>(Resource.Id.production_activity_progressbar);

			// Initializes the adapter.
			Adapter = mAdapter = GetAdapter();
			mAdapter.ViewStates = mViewStates;
			mRecyclerView.SetAdapter(mAdapter);
			mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));

			// Restores the scrolling.
			mRecyclerView.OffsetChildrenHorizontal(mScrollX);
			mRecyclerView.OffsetChildrenVertical(mScrollY);

			// Adds the dividers.
			mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

			// The options menu is only requested with write permission. Without it, mMenuSave and
			// mMenuDelete stay null.
			HasOptionsMenu = MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY);

			return root;
		}

		/// <summary>
		/// Ons the resume.
		/// </summary>
		public override async void OnResume()
		{
			base.OnResume();

			// Gets the data.
			mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
			mAdapter.RowClicked += HandleRowClick;
			mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

			if (mIsFirstLoad)
			{
				IsLoading = true;

				// Only the first resume loads from the controller. After a restore, mIsFirstLoad
				// is false and the restored Data is kept, so edits made before rotation are not
				// overwritten.
				var result = await mController.GetEditData(mId);
				HandleGetData(result);

				// If the load fails, the flag is still cleared, so the error alert is not shown
				// again on each resume; a cancelled load leaves it set.
				mIsFirstLoad = result.IsCancelled;
				IsLoading = false;
			}

			// Setters called while the fragment was not resumed skip their UI work, so the adapter
			// data, progress bar and save item are all pushed again here.
			UpdateUiData();
			UpdateUiLoading();
			UpdateUiMenuSave();
		}

		/// <summary>
		/// Ons the pause.
		/// </summary>
		public override void OnPause()
		{
			base.OnPause();
			mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
			mAdapter.RowClicked -= HandleRowClick;
			mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;
			// Handlers are detached and requests are cancelled on pause, so no callback reaches
			// this fragment while it is in the background.
			mController.CancelAllRequests();
		}

		/// <summary>
		/// Ons the create options menu.
		/// </summary>
		/// <param name="menu">Menu.</param>
		/// <param name="inflater">Inflater.</param>
		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY))
			{
				inflater.Inflate(Resource.Menu.menu_production_activity_edit, menu);
				mMenuSave = menu.FindItem(Resource.Id.production_activity_edit_menu_save);
				mMenuSave.SetTitle(Strings.App_Save);

				mMenuDelete = menu.FindItem(Resource.Id.production_activity_edit_menu_delete);
				mMenuDelete.SetTitle(Strings.App_Delete);

				UpdateUiMenuSave();
			}
		}

		/// <summary>
		/// Ons the options item selected.
		/// </summary>
		/// <returns><c>true</c>, if options item selected was oned, <c>false</c> otherwise.</returns>
		/// <param name="item">Item.</param>
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// This dereferences mMenuSave and mMenuDelete, which are only assigned when the menu
			// was inflated with write permission.
			if (mMenuSave.ItemId == item.ItemId)
			{
				// Save is refused while any field state holds an error. The first error found is
				// the one shown.
				var error = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();

				if (error != null)
				{
					CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK);
				}
				else if (Data.ModelData.Model.NumberOfAnimals.Value > Data.BirdCount.Total)
				{
					EventHandler<DialogClickEventArgs> clickHandle = (obj, e) =>
					{
						SetData();
					};

					CreateAndShowAlert(Strings.App_Warning_Title, ProductionsStrings.Move_ExceedBirdCountWarning,
						Strings.App_OK, clickHandle, Strings.App_Cancel);
				}
				else
				{
					SetData();
				}

				return true;
			}
			else if (mMenuDelete.ItemId == item.ItemId)
			{
				DeleteData();

				return true;
			}

			return base.OnOptionsItemSelected(item);
		}

		/// <summary>
		/// Handles the after property changed.
		/// </summary>
		/// <param name="property">Property.</param>
		protected virtual void HandleAfterPropertyChanged(IObjProperty property)
		{
			// The controller returns the ids of other properties that depend on this one, and only
			// those rows are refreshed.
			var ids = mController.HandleOnPropertyChanged(property.Metadata.Id, Data);
			mAdapter.NotifyPropertyChanged(ids);
		}

		/// <summary>
		/// Handles the property is dirty.
		/// </summary>
		/// <param name="property">Property.</param>
		/// <param name="isDirty">If set to <c>true</c> is dirty.</param>
		private void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
		{
			// The flag follows the latest property event, so a property that goes back to clean
			// clears it even if others changed.
			IsDirty = isDirty;
		}

		/// <summary>
		/// Sets the data.
		/// </summary>
		protected async void SetData()
		{
			var error = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();

			if (error != null)
			{
				CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK);
				return;
			}

			MilezoEventArgs result;

			// Integrated records are saved only after the user says yes. The result variable is
			// not used on this path; the handler awaits the update itself.
			if (mController.IsBFNIntegrated(Data.ModelData.Model))
			{
				// Handles the yes click from the user
				EventHandler<DialogClickEventArgs> clickHandle = async (object s, DialogClickEventArgs e) =>
				{
					IsLoading = true;
					var args = await mController.UpdateData(Data.ModelData);
					HandleSetData(args);
					IsLoading = false;
				};

				string msg = ProductionsStrings.BFNConnect_SaveData_WarningMsg;
				// A record synced from the integration gets a more specific message built from the
				// move title. Any other integrated record gets the general warning.
				if (mController.IsSyncFromBFN(Data.ModelData.Model))
				{
					msg = string.Format(ProductionsStrings.BFNConnect_SaveActivity_Msg, ProductionsStrings.Move_Title);
				}

				CreateAndShowAlert(ProductionsStrings.BFNConnect_Integration_Title, msg, Strings.App_Yes, clickHandle, Strings.App_No);
			}
			else
			{
				IsLoading = true;
				result = await mController.UpdateData(Data.ModelData);
				HandleSetData(result);

				IsLoading = false;
			}
		}

		/// <summary>
		/// Deletes the data.
		/// </summary>
		protected void DeleteData()
		{
			// Handles the yes click from the user
			EventHandler<DialogClickEventArgs> clickHandle = async (object s, DialogClickEventArgs e) =>
			{
				IsLoading = true;
				var result = await mController.DeleteData(Data.ModelData.Model.Id);
				HandleRemoveData(result);
				IsLoading = false;
			};

			if (mController.IsBFNIntegrated(Data.ModelData.Model))
			{
				string msg = ProductionsStrings.BFNConnect_SaveData_WarningMsg;
				if (mController.IsSyncFromBFN(Data.ModelData.Model))
				{
					msg = string.Format(ProductionsStrings.BFNConnect_DeleteActivity_Msg, ProductionsStrings.Move_Title);
				}

				CreateAndShowAlert(ProductionsStrings.BFNConnect_Integration_Title, msg, Strings.App_Yes, clickHandle, Strings.App_No);
			}
			else
			{
				CreateAndShowAlert(Strings.App_Confirmation, Strings.App_AreYouSure_Delete, Strings.App_OK, clickHandle, Strings.App_Cancel);
			}
		}

		#region Event Handle Methods
		/// <summary>
		/// Handles the get data.
		/// </summary>
		/// <param name="e">The <see cref="MilezoEventArgs{TData}"/> instance containing the event data.</param>
		private void HandleGetData(MilezoEventArgs<MoveData<TData>> e)
		{
			switch (e.State)
			{
				case ResultState.Success:
					Data = e.Data;
					break;
				case ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
					break;
			}
		}

		/// <summary>
		/// Handles the set data.
		/// </summary>
		/// <param name="e">The <see cref="MilezoEventArgs"/> instance containing the event data.</param>
		private void HandleSetData(MilezoEventArgs e)
		{
			switch (e.State)
			{
				case ResultState.Success:
					// Activity is checked because the fragment may be detached by the time the
					// async call returns. In that case the result is dropped.
					if (Activity != null)
					{
						Activity.SetResult(Result.Ok, new Intent());
						Activity.Finish();
					}
					break;
				case ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
					break;
			}
		}

		/// <summary>
		/// Handles the set data.
		/// </summary>
		/// <param name="e">The <see cref="MilezoEventArgs"/> instance containing the event data.</param>
		private void HandleRemoveData(MilezoEventArgs e)
		{
			switch (e.State)
			{
				case ResultState.Success:
					if (Activity != null)
					{
						Activity.SetResult(Result.Ok, new Intent());
						Activity.Finish();
					}
					break;
				case ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
					break;
			}
		}
		#endregion
		#endregion
	}
}
