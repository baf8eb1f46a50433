/*
 * Fragment that edits one litter quality record. On the first resume it loads the record through
 * the controller and shows its properties in a RecyclerView through the adapter. Save and delete
 * also go through the controller, and on success the hosting activity finishes with an Ok result.
 * Subclasses supply the controller, which is needed from OnCreate on, and the adapter, created in
 * OnCreateView. The id, scroll offsets, flags, data and per-property editing states are written to
 * the instance state bundle and read back in OnCreate. Adapter events are handled only between
 * OnResume and OnPause.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Android.OS;
using Android.Views;

using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Activities.LitterQualities;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Permissions;

using Android.Support.V7.Widget;
using MOB.Common.Error;
using MOB.Common.Data;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Core;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property.UI;
using Android.Content;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Productions.Core.Activities.LitterQualities;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.LitterQualities.Edit
{
	abstract class BaseLitterQualityEditFragment<TData, TDataManager> : PropertyEditingFragment
        where TData : class, ILitterQuality, new()
        where TDataManager : IFarmContextModelManager<TData>
    {
        /// <summary>
        /// Stays true until a fetch finishes without being cancelled. It is saved with the instance
        /// state, so a recreated fragment fetches again only if the first load never completed.
        /// </summary>
        private bool mIsFirstLoad = true;
		/// <summary>
		/// The value -1 means no offset has been taken from the view yet. These offsets are applied
		/// to the children in OnCreateView.
		/// </summary>
		private int mScrollX = -1;
		private int mScrollY = -1;

        MILEZOProgressBar mProgressBar;
        RecyclerView mRecyclerView;
        IMenuItem mMenuSave;
		IMenuItem mMenuDelete;

        protected BaseLitterQualityController<TData, TDataManager> mController;
        protected BaseLitterQualityEditAdapter<TData> mAdapter;
		LitterQualityData<TData> mData;
		string mId;

		bool mIsLoading;
		bool mIsDirty;
		/// <summary>
		/// Per-property editing states, keyed by string. OnCreateView hands this same dictionary to
		/// the adapter. SetData looks here for validation errors before saving.
		/// </summary>
		Dictionary<string, PropertyEditingState> mViewStates;

		public abstract BaseLitterQualityController<TData, TDataManager> GetController();

		public abstract BaseLitterQualityEditAdapter<TData> GetAdapter();

        public bool IsLoading
		{
			get => mIsLoading;
			set
			{
				// The UI is refreshed only on a real change. Setting the same value twice does
				// nothing.
				if (mIsLoading != value)
				{
					mIsLoading = value;
					UpdateUiLoading();
				}
			}
		}

		public LitterQualityData<TData> Data
		{
			get => mData;
			set
			{
				if (mData != value)
				{
					mData = value;
					UpdateUiData();
				}
			}
		}

		bool IsDirty
		{
			get => mIsDirty;
			// Unlike IsLoading and Data, the setter always refreshes the save item, even when the
			// value is unchanged.
			set
			{
				mIsDirty = value;
				UpdateUiMenuSave();
			}
		}

		/// <summary>
		/// Each UpdateUi method posts to the UI thread and does nothing unless the fragment is
		/// resumed. OnResume calls all three to apply any changes made while it was not resumed.
		/// </summary>
		void UpdateUiLoading()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed) mProgressBar.Visibility = (IsLoading) ? ViewStates.Visible : ViewStates.Gone;
			});
		}

		void UpdateUiData()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed && mAdapter != null)
				{
					mAdapter.Datas = Data.ModelData;
				}
			});
		}

		void UpdateUiMenuSave()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed && mMenuSave != null)
				{
					mMenuSave.SetEnabled(IsDirty);
				}
			});
		}

		/// <summary>
		/// The id is stored under "mId". OnCreate reads it from Arguments when there is no saved
		/// state.
		/// </summary>
		public static Bundle CreateArgument(string id)
		{
			var args = new Bundle();
			args.PutString("mId", id);
			return args;
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			// Fresh offsets are read only while the view exists. Otherwise the last known values
			// are saved.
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
			// The controller serializes the data. OnCreate reverses this with RestoreInstance.
			outState.PutString("Data", mController.SaveInstanceState(Data));

			if (mAdapter != null)
			{
				// Takes the adapter's current states. Without an adapter, the dictionary from
				// OnCreate is saved unchanged.
				mViewStates = mAdapter.ViewStates;
			}
			outState.PutString("ViewStates", ((object)mViewStates).Serialize());
		}

		public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

			mController = GetController();
			ActionBarTitle = mController.Title;

			if (savedInstanceState != null)
			{				
				mScrollX = savedInstanceState.GetInt("mScrollX");
				mScrollY = savedInstanceState.GetInt("mScrollY");

				mId = savedInstanceState.GetString("mId");

				mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");

				IsDirty = savedInstanceState.GetBoolean("IsDirty");
				// A request in flight is not carried over, so loading is cleared. OnResume fetches
				// again while mIsFirstLoad is still true.
				IsLoading = false;
				Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
				mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
			}
			else
			{
				mId = Arguments.GetString("mId");
				// An empty holder is used until the fetch in OnResume succeeds.
				Data = new LitterQualityData<TData>();
				mViewStates = new Dictionary<string, PropertyEditingState>();
			}
        }

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_production_activity, null);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_activity_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_activity_progressbar);

            // The adapter is stored both as the base class Adapter and locally. It shares
            // mViewStates, so edit states restored in OnCreate reach the rows.
            Adapter = mAdapter = GetAdapter();
			mAdapter.ViewStates = mViewStates;

			mRecyclerView.SetAdapter(mAdapter);
			mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
			mRecyclerView.OffsetChildrenHorizontal(mScrollX);
			mRecyclerView.OffsetChildrenVertical(mScrollY);

			mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

			// The options menu is requested only with broiler write permission.
			// OnCreateOptionsMenu checks the permission again before inflating.
			HasOptionsMenu = MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY);

            return view;
        }

		public override async void OnResume()
		{
			base.OnResume();

			// These handlers are removed in OnPause, so adapter events reach the fragment only
			// while it is resumed.
			mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
			mAdapter.RowClicked += HandleRowClick;
			mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

			if (mIsFirstLoad)
			{
				IsLoading = true;
				var ret = await mController.GetEditData(mId);
				HandleGetData(ret);

				// Stays set when the fetch is cancelled, so a pause during loading leads to a new
				// fetch on the next resume.
				mIsFirstLoad = ret.IsCancelled;
				IsLoading = false;
			}

			UpdateUiData();
			UpdateUiLoading();
			UpdateUiMenuSave();
		}

		public override void OnPause()
		{
			base.OnPause();

			mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
			mAdapter.RowClicked -= HandleRowClick;
			mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;

			// Cancelling makes a pending GetEditData return as cancelled. That keeps mIsFirstLoad
			// true, so the next resume fetches again.
			mController.CancelAllRequests();
		}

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

		public override bool OnOptionsItemSelected(IMenuItem item)
		{			
			// Items are matched by ItemId. Anything other than save or delete goes to the base
			// class.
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

		protected virtual void HandleAfterPropertyChanged(IObjProperty property)
		{
			// The controller returns the ids of properties affected by this change. The adapter
			// refreshes only those that are visible rows.
			var changedProp = mController.HandleOnPropertyChanged(property.Metadata.Id, Data.ModelData);
			mAdapter.NotifyPropertyChanged(changedProp);
		}

		void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
		{
			IsDirty = isDirty;
		}

		async void SetData()
		{
			// The first property with an error stops the save and is shown in an alert. No update
			// request is sent.
			var errInfo =  mViewStates.Where(vs => vs.Value.HasError)
									 .Select(vs => vs.Value.ErrorInfo)
									 .FirstOrDefault();

			if (errInfo != null)
			{
				CreateAndShowAlert(Strings.App_Error_Title, errInfo.Message, Strings.App_OK);
				return;
			}

			IsLoading = true;			
			var ret = await mController.UpdateData(Data.ModelData);
			HandleSetData(ret);
			IsLoading = false;

		}

		void DeleteData()
		{
			// Runs only when the user confirms with OK. Cancel has no handler.
			EventHandler<DialogClickEventArgs> yesClickedAction = async (s,e) =>
			{
				IsLoading = true;
				var ret = await mController.DeleteData(Data.ModelData.Model.Id);
				HandleRemoveData(ret);
				IsLoading = false;
			};

			CreateAndShowAlert(Strings.App_Confirmation, Strings.App_AreYouSure_Delete,
								Strings.App_OK, yesClickedAction,
								Strings.App_Cancel, null);
		}

		void HandleGetData(MilezoEventArgs<LitterQualityData<TData>> e)
		{
			// States other than Success and Error, such as a cancelled fetch, leave Data unchanged
			// and show nothing.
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

		void HandleSetData(MilezoEventArgs e)
		{
			switch (e.State)
			{
				case ResultState.Success:					
					// Activity is null when the fragment is detached. In that case no result is
					// set and nothing finishes.
					Activity?.SetResult(global::Android.App.Result.Ok, new Intent());
					Activity?.Finish();	
					break;

				case ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
					break;
			}
		}

        void HandleRemoveData(MilezoEventArgs e)
        {
            // Handles the delete result the same way HandleSetData handles a save: Ok and finish
            // on success, an alert on error.
            switch (e.State)
            {
                case ResultState.Success:
                    Activity?.SetResult(global::Android.App.Result.Ok, new Intent());
                    Activity?.Finish();
                    break;

                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }
    }
}
