using System;
using System.Linq;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using MOB.Common.Error;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Vaccinations;
using Result = Android.App.Result;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Add
{
	/// <summary>
	/// زیر کلاس های این کلاس برای اضافه کردن اطلاعات فعالیت های انجام شده برای پرورشگاه ایجاد می شود 
	/// </summary>
	/// <typeparam name="TData">نوع داده ذخیره سازی</typeparam>
	/// <typeparam name="TDataManager">نوع داده مدیر ذخیره سازی</typeparam>
	internal abstract class BaseVaccinationAddFragment<TData, TDataManager> : PropertyEditingFragment
		where TData : class, IVaccination, new()
		where TDataManager : IFarmContextModelManager<TData>
	{
		#region Variables

		private MILEZOProgressBar mProgressBar;
		private RecyclerView mRecyclerView;
		/// <summary>
		/// This flag gates the server load in OnResume, so the form is fetched once rather than on
		/// every resume.
		/// </summary>
		private bool mIsFirstLoad = true;
		protected BaseVaccinationController<TData, TDataManager> mController;
		/// <summary>
		/// -1 means no scroll offset has been recorded yet. It is replaced by real offsets whenever
		/// state is saved while the list exists.
		/// </summary>
		private int mScrollX = -1;
		private int mScrollY = -1;
		private IMenuItem mMenuSave;

		protected BaseVaccinationAddAdapter<TData> mAdapter;

		private VaccinationData<TData> mData;
		private string mLocationId;
		private bool mIsLoading;

		private Dictionary<string, PropertyEditingState> mViewStates;

		#endregion

		public abstract BaseVaccinationController<TData, TDataManager> GetController();

		public abstract BaseVaccinationAddAdapter<TData> GetAdapter();

		/// <summary>
		/// این پرایو نشان می دهد دیتا در حال لود شدن است یا خیر
		/// </summary>
		public bool IsLoading
		{
			get { return mIsLoading; }
			set
			{
				// The progress bar is redrawn only when the value actually changes.
				if (mIsLoading != value)
				{
					mIsLoading = value;
					UpdateUiLoading();
				}
			}
		}

		/// <summary>
		/// داده های فرگمنت افزودن فعالیت های انجام شده برای پرورشگاه
		/// </summary>
		public VaccinationData<TData> Data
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
		/// این متد برای نمایش یا پنهان کردن نوار پیشرفت استفاده می شود
		/// </summary>
		private void UpdateUiLoading()
		{
			RunOnUiThread(() =>
			{
				// Before resume the views may not be usable. OnResume calls this again, so a
				// change made earlier is still shown.
				if (IsResumed)
				{
					mProgressBar.Visibility = (IsLoading ? ViewStates.Visible : ViewStates.Gone);
				}
			});
		}

		/// <summary>
		/// این پرایو برای بروزرسانی دیتای فعالیت های انجام شده برای پرورشگاه در آداپتر استفاده می شود
		/// </summary>
		private void UpdateUiData()
		{
			RunOnUiThread(() =>
			{
				// The adapter exists only after OnCreateView. Data set earlier in OnCreate is
				// pushed to it later by the call in OnResume.
				if (IsResumed && mAdapter != null)
				{
					mAdapter.Datas = Data.ModelData;
				}
			});
		}

		/// <summary>
		/// این متد برای ایجاد آرگیومن استفاده می شود
		/// </summary>
		public static Bundle CreateArgument(string locationId)
		{
			var vBundle = new Bundle();
			// This key must match the one read in OnCreate when there is no saved state.
			vBundle.PutString("mLocationId", locationId);

			return vBundle;
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			if (mRecyclerView != null)
			{
				// Offsets are read only while the list exists. Otherwise the last known values, or
				// -1, are saved.
				mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
				mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
			}
			outState.PutInt("mScrollX", mScrollX);
			outState.PutInt("mScrollY", mScrollY);
			outState.PutString("mLocationId", mLocationId);
			outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
			outState.PutBoolean("IsLoading", IsLoading);

			// The controller turns the form data into a string so it can be kept in the bundle.
			// RestoreInstance in OnCreate reverses it.
			outState.PutString("Data", mController.SaveInstanceState(Data));

			if (mAdapter != null)
			{
				// The adapter's dictionary holds the current per-field errors. It is taken from
				// there so that the saved copy is up to date.
				mViewStates = mAdapter.ViewStates;
			}
			outState.PutString("ViewStates", mViewStates.Serialize());
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// get controller
			mController = GetController();

			// The controller is needed before anything else, because the title and the saved data
			// restore both depend on it.
			this.ActionBarTitle = mController.Title;

			if (savedInstanceState != null)
			{
				mScrollX = savedInstanceState.GetInt("mScrollX");
				mScrollY = savedInstanceState.GetInt("mScrollY");
				mLocationId = savedInstanceState.GetString("mLocationId");
				mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
				IsLoading = false;
				// The setter pushes the restored data to the adapter only once it exists and the
				// fragment is resumed.
				Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
				mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
			}
			else
			{
				// On first creation the location comes only from the arguments built by
				// CreateArgument.
				mLocationId = this.Arguments.GetString("mLocationId");
				Data = new VaccinationData<TData>();
				mViewStates = new Dictionary<string, PropertyEditingState>();
			}
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var vView = inflater.Inflate(Resource.Layout.fragment_production_activity, null);

			mProgressBar = vView.FindViewById<MILEZOProgressBar>(Resource.Id.production_activity_progressbar);
			mRecyclerView = vView.FindViewById<RecyclerView>(Resource.Id.production_activity_recyclerview);

			// Both the base property editor and this class keep a reference to the same adapter.
			Adapter = mAdapter = GetAdapter();
			// The adapter and this fragment share one dictionary. The errors the adapter records
			// are what OnOptionsItemSelected checks before saving.
			mAdapter.ViewStates = mViewStates;

			mRecyclerView.SetAdapter(mAdapter);
			mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
			mRecyclerView.OffsetChildrenHorizontal(mScrollX);
			mRecyclerView.OffsetChildrenVertical(mScrollY);
			mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

			HasOptionsMenu = true;

			return vView;
		}

		public override async void OnResume()
		{
			base.OnResume();

			// Handlers are attached here and removed in OnPause. This keeps them from being added
			// twice after repeated resumes.
			mAdapter.RowClicked += HandleRowClick;
			mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

			// get data from service
			if (mIsFirstLoad)
			{
				// The flag turns on the progress bar for the duration of the server fetch.
				IsLoading = true;

				// get data from server
				var vResult = await mController.GetAddData(mLocationId);
				// The continuation runs after the await, and the fragment may have paused by then.
				// The Data setter then skips the adapter until the next resume.
				HandleGetData(vResult);

				// The flag is cleared only after the result is handled, so a failed fetch still
				// counts as the first load; a cancelled fetch leaves it set.
				mIsFirstLoad = vResult.IsCancelled;
				IsLoading = false;
			}

			// refresh adapter to show data
			UpdateUiData();

			// The progress bar state is reapplied, since any change made while the fragment was
			// not resumed was not drawn.
			UpdateUiLoading();
		}

		public override void OnPause()
		{
			base.OnPause();

			// Requests still pending are cancelled so that their results do not arrive after the
			// screen has paused.
			mController.CancelAllRequests();

			mAdapter.RowClicked -= HandleRowClick;
			mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			inflater.Inflate(Resource.Menu.menu_production_activity_add, menu);

			mMenuSave = menu.FindItem(Resource.Id.production_activity_add_menu_save);
			mMenuSave.SetTitle(Strings.App_Save);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// Only the save item is handled here. Any other item goes to the base class.
			if (mMenuSave.ItemId == item.ItemId)
			{
				// check validation
				var vLastError = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
				if (vLastError != null)
				{
					this.CreateAndShowAlert(Strings.App_Error_Title, vLastError.Message, Strings.App_OK);
				}
				else
				{
					SetData();
				}

				return true;
			}

			return base.OnOptionsItemSelected(item);
		}

		/// <summary>
		/// این متد برای اجرای رخداد تغغییر ارزش یک پراپرتی استفاده می شود
		/// </summary>
		protected virtual void HandleAfterPropertyChanged(IObjProperty property)
		{
			// The controller returns the ids of the properties affected by this change, so only
			// those rows are redrawn.
			var vList = mController.HandleOnPropertyChanged(property.Metadata.Id, Data.ModelData);
			mAdapter.NotifyPropertyChanged(vList);
		}

		private void HandleGetData(MilezoEventArgs<VaccinationData<TData>> e)
		{
			switch (e.State)
			{
				// States other than success and exception leave Data unchanged and show nothing.
				case ResultState.Success:
					{
						Data = e.Data;
						break;
					}
				case ResultState.Error:
					{
						this.CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
						break;
					}
			}
		}

		/// <summary>
		/// این متد برای ذخیره سازی دیتا استفاده می شود
		/// </summary>
		private async void SetData()
		{
			if (IsLoading)
			{
				return;
			}
			// The progress bar stays visible until the create call returns, whatever its outcome.
			IsLoading = true;

			// create data
			var vResult = await mController.CreateData(Data.ModelData);
			HandleSetData(vResult);

			IsLoading = false;
		}

		private void HandleSetData(MilezoEventArgs e)
		{
			switch (e.State)
			{
				case ResultState.Success:
					{
						// An OK result tells the calling screen that a record was saved. Activity
						// can be null if the fragment was detached during the await.
						Activity?.SetResult(Result.Ok, new Intent());
						Activity?.Finish();
						break;
					}
				case ResultState.Error:
					{
						// On failure the screen stays open with the entered data, so the user can
						// try again.
						this.CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
						break;
					}
			}
		}
	}
}
