/*
 * Edits one move-in record: the fragment loads it through a controller, shows its properties in a
 * RecyclerView through an editing adapter, and saves or deletes it from the options menu.
 * Subclasses supply the controller and the adapter. OnCreate must run before OnCreateView, because
 * the adapter gets the view-state dictionary that OnCreate restores or creates. OnResume
 * subscribes to adapter events and, on first load, awaits the controller's edit data, while
 * OnPause unsubscribes and cancels pending requests. Loading, data and dirty changes reach the UI
 * through RunOnUiThread only while the fragment is resumed, so OnResume re-applies all of them.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveIns;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveIns;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V7.Widget;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Edit
{
	/// <summary>
	/// TData must be a class with a parameterless constructor that implements IMoveIn, and
	/// TDataManager is a farm-context model manager for that type.
	/// </summary>
	internal abstract class BaseMoveInEditFragment<TData, TDataManager> : PropertyEditingFragment where TData : class, IMoveIn, new() where TDataManager : IFarmContextModelManager<TData>
	{
		private MILEZOProgressBar mProgressBar;
		private RecyclerView mRecyclerView;
		/// <summary>
		/// Stays true until a load finishes without being cancelled, and is saved with the instance
		/// state so a recreated fragment does not load again.
		/// </summary>
		private bool mIsFirstLoad = true;
		private IMenuItem mMenuSave;
		private IMenuItem mMenuDelete;

		protected BaseMoveInController<TData, TDataManager> mController;
		private BaseMoveInEditAdapter<TData> mAdapter;
		private ModelData<TData> mData;
		private string mId;
		private bool mIsLoading;
		private bool mIsDirty;
		/// <summary>
		/// -1 until OnSaveInstanceState reads the RecyclerView offsets; OnCreateView applies
		/// whatever value is held.
		/// </summary>
		private int mScrollX = -1, mScrollY = -1;
		/// <summary>
		/// Per-property editing state shared with the adapter; SetData scans it for errors before
		/// saving.
		/// </summary>
		private Dictionary<string, PropertyEditingState> mViewStates;

		public abstract BaseMoveInController<TData, TDataManager> GetController();
		public abstract BaseMoveInEditAdapter<TData> GetAdapter();

		public bool IsLoading
		{
			get { return mIsLoading; }
			set
			{
				// The progress bar is refreshed only when the value actually changes.
				if (mIsLoading != value)
				{
					mIsLoading = value;
					UpdateUiLoading();
				}
			}
		}

		public ModelData<TData> Data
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

		private bool IsDirty
		{
			get { return mIsDirty; }
			set
			{
				// Unlike IsLoading, every assignment refreshes the save item, even when the value
				// is unchanged.
				mIsDirty = value;
				UpdateUiMenuSave();
			}
		}


		private void UpdateUiLoading()
		{
			RunOnUiThread(() =>
			{
				// Updates skipped while not resumed are not queued; OnResume calls each UpdateUi
				// method again to catch up.
				if (IsResumed)
				{
					mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
				}
			});
		}

		private void UpdateUiData()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed && mAdapter != null)
				{
					mAdapter.Datas = mData;
				}
			});
		}

		private void UpdateUiMenuSave()
		{
			RunOnUiThread(()=>
			{
				if (IsResumed && mMenuSave != null)
				{
					// Save is enabled only with unsaved edits and controller write permission, so
					// a freshly loaded record starts with save disabled.
					mMenuSave.SetEnabled(IsDirty && mController.HasWritePermission);
				}
			});
		}

		private void UpdateUiMenuDelete()
		{
			RunOnUiThread(()=>
			{
				if(IsResumed && mMenuDelete != null)
				{
					// Delete permission is decided per record; a null Data passes a null model to
					// the controller.
					mMenuDelete.SetEnabled(mController.HasDeletePermission(mData?.Model));
				}
			});
		}

		private void VerifyMoveIn()
		{
			// verify BFN
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					// A null Data or Model makes the left side null, so no alert is shown.
					if (Data?.Model?.CurveProfileId == System.Guid.Empty.ToString())
					{
						CreateAndShowAlert(ProductionsStrings.MoveInFromBfn_Title, ProductionsStrings.MoveInFromBfn_Msg, Strings.App_OK);
					}
				}
			});
		}

		public static Bundle CreateArgument(string id)
		{
			var args = new Bundle();
			// The key must match the one OnCreate reads from Arguments on a fresh start.
			args.PutString("mId", id);
			return args;
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			// Without a view there is no RecyclerView, and the offsets kept from earlier are saved
			// instead.
			if (mRecyclerView != null)
			{
				mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
				mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
			}

			outState.PutInt("mScrollX", mScrollX);
			outState.PutInt("mScrollY", mScrollY);
			// Data variables
			outState.PutString("mId", mId);
			outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
			outState.PutBoolean("IsDirty", IsDirty);
			outState.PutBoolean("IsLoading", IsLoading);
			// The controller serializes the data to a string; RestoreInstance in OnCreate reverses
			// it.
			outState.PutString("Data", mController.SaveInstanceState(Data));
			if (mAdapter != null)
			{
				// The adapter's dictionary holds edits made since OnCreateView, so it replaces the
				// field before serializing.
				mViewStates = mAdapter.ViewStates;
			}
			outState.PutString("ViewStates", mViewStates.Serialize());
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			mController = GetController();
			mController.IsEditMode = true;
			ActionBarTitle = mController.Title;

			if (savedInstanceState != null)
			{
				mScrollX = savedInstanceState.GetInt("mScrollX");
				mScrollY = savedInstanceState.GetInt("mScrollY");
				mId = savedInstanceState.GetString("mId");
				mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
				IsDirty = savedInstanceState.GetBoolean("IsDirty");
				// A load that was running when state was saved does not survive recreation; the
				// saved mIsFirstLoad decides whether OnResume loads again.
				IsLoading = false;
				this.Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
				mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
			}
			else
			{
				mId = Arguments.GetString("mId");
				// Empty placeholder until the controller's edit data arrives in OnResume.
				Data = new ModelData<TData>();
				mViewStates = new Dictionary<string, PropertyEditingState>();
			}
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.fragment_production_activity, null);
			mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_activity_recyclerview);
			mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_activity_progressbar);

			Adapter = mAdapter = GetAdapter();
			// The adapter and the fragment share one dictionary, so errors recorded by the adapter
			// are visible to SetData.
			mAdapter.ViewStates = mViewStates;

			mRecyclerView.SetAdapter(mAdapter);
			mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
			mRecyclerView.OffsetChildrenHorizontal(mScrollX);
			mRecyclerView.OffsetChildrenVertical(mScrollY);
			mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST,
				Resource.Drawable.app_vertical_divider));

			// Validate whether user have the rights to create new resource
			// if true, allow to create resource
			// if false hide the menu create
			HasOptionsMenu = MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_IN);

			return view;
		}

		public override async void OnResume()
		{
			base.OnResume();

			// Handlers are attached here and detached in OnPause, so adapter events are not
			// handled while paused.
			mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
			mAdapter.RowClicked += HandleRowClick;
			mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

			if (mIsFirstLoad)
			{
				IsLoading = true;
				// If the fragment pauses during this await, CancelAllRequests runs in OnPause. The
				// continuation leaves mIsFirstLoad set for a cancelled load, so the next resume loads again.
				var dataResult = await mController.GetEditData(mId);
				HandleGetData(dataResult);
				mIsFirstLoad = dataResult.IsCancelled;
				IsLoading = false;
			}

			// Runs after a load or on a plain resume, to re-apply state whose updates were skipped
			// while not resumed.
			UpdateUiData();
			UpdateUiLoading();
			UpdateUiMenuSave();
			UpdateUiMenuDelete();
			VerifyMoveIn();
		}

		public override void OnPause()
		{
			base.OnPause();

			mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
			mAdapter.RowClicked -= HandleRowClick;
			mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;

			mController.CancelAllRequests();
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			// Without write permission no menu is inflated, and mMenuSave and mMenuDelete keep
			// their earlier values.
			if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_IN))
			{
				inflater.Inflate(Resource.Menu.menu_production_activity_edit, menu);

				mMenuSave = menu.FindItem(Resource.Id.production_activity_edit_menu_save);
				mMenuSave.SetTitle(Strings.App_Save);
				mMenuDelete = menu.FindItem(Resource.Id.production_activity_edit_menu_delete);
				mMenuDelete.SetTitle(Strings.App_Delete);
				UpdateUiMenuSave();
				UpdateUiMenuDelete();
			}


		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// Items are matched by id, because the item passed in need not be the same object that
			// was stored.
			if (mMenuSave.ItemId == item.ItemId)
			{
				SetData();
				return true;
			}
			else if (mMenuDelete.ItemId == item.ItemId)
			{
				DeleteData();
				return true;
			}
			else
			{
				return base.OnOptionsItemSelected(item);
			}
		}

		protected virtual void HandleAfterPropertyChanged(Data.Property.IObjProperty property)
		{
			// The controller returns the properties affected by this change, and only those are
			// refreshed in the adapter.
			var properties = mController.HandleOnPropertyChanged(property.Metadata.Id, Data);
			mAdapter.NotifyPropertyChanged(properties);
		}

		private void HandlePropertyIsDirty(Data.Property.IObjProperty property, bool isDirty)
		{
			IsDirty = isDirty;
		}

		private void HandleGetData(MilezoEventArgs<ModelData<TData>> e)
		{
			// Any other state, such as a cancelled load, is ignored and Data stays as it was.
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

		private void HandleSetData(MilezoEventArgs e)
		{
			switch (e.State)
			{
				case ResultState.Success:
					// Activity is null once the fragment is detached, for example if the request
					// completes after the user has left.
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

		protected void HandleRemoveData(MilezoEventArgs e)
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

		private async void SetData()
		{
			// The first property in an error state blocks the save, and its message is shown
			// instead.
			var mError = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
			if (mError != null)
			{
				CreateAndShowAlert(Strings.App_Error_Title, mError.Message, Strings.App_OK);

			}
			else
			{
				// BFN-integrated records need a Yes confirmation; the update runs only inside
				// okHandler, and the message changes when the record is synced from BFN.
				if (mController.IsBFNIntegrated(Data.Model))
				{
					EventHandler<DialogClickEventArgs> okHandler = async (s, e) =>
					{
						IsLoading = true;
						var result = await mController.UpdateData(mData);
						HandleSetData(result);

						IsLoading = false;
					};
					var msg = ProductionsStrings.BFNConnect_SaveData_WarningMsg;
					if (mController.IsSyncFromBFN(Data.Model))
					{
						msg = string.Format(ProductionsStrings.BFNConnect_SaveActivity_Msg, ProductionsStrings.MoveIn_Title);
					}

					CreateAndShowAlert(ProductionsStrings.BFNConnect_Integration_Title, msg, Strings.App_Yes, okHandler,
						Strings.App_No);
					return;
				}

				// A record without BFN integration is saved at once, with no confirmation.
				IsLoading = true;
				var upateResult = await mController.UpdateData(mData);
				HandleSetData(upateResult);

				IsLoading = false;
			}
		}

		protected void DeleteData()
		{
			// One handler serves both dialogs below, so the delete request and the loading
			// indicator behave the same on either path.
			EventHandler<DialogClickEventArgs> okHandler = async (s, e) =>
			{
				IsLoading = true;
				var deleteResult = await mController.DeleteData(mData.Model.Id);
				HandleRemoveData(deleteResult);

				IsLoading = false;
			};

			if (mController.IsBFNIntegrated(Data.Model))
			{
				var msg = ProductionsStrings.BFNConnect_SaveData_WarningMsg;
				if (mController.IsSyncFromBFN(Data.Model))
				{
					msg = string.Format(ProductionsStrings.BFNConnect_DeleteActivity_Msg, ProductionsStrings.MoveIn_Title);
				}
				CreateAndShowAlert(ProductionsStrings.BFNConnect_Integration_Title, msg, Strings.App_Yes, okHandler, Strings.App_No);
				return;
			}
			// Records without BFN integration get the generic delete confirmation instead of the
			// BFN warning.
			CreateAndShowAlert(Strings.App_Confirmation, Strings.App_AreYouSure_Delete, Strings.App_OK, okHandler, Strings.App_Cancel);
		}
	}
}
