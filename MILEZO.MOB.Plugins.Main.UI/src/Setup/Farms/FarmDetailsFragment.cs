/*
 * Lets the user view and edit the details of a farm in a list and then save them. A
 * FarmDetailsController taken from the container loads and saves the data and serializes it for
 * instance state, while FarmDetailsAdapter renders the rows and reports row clicks and edits.
 * Setting IsLoading, Data or IsDirty posts a UI refresh to the main thread that takes effect only
 * while the fragment is resumed, so OnResume repeats all three refreshes once the views exist.
 * Saving is blocked while any row's editing state reports an error. A successful save finishes the
 * activity with an OK result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.OS;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;

using MILEZO.MOB.Common;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Main.Core.Setup.Farms;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;

using MOB.Common.Data;
using MOB.Common.Error;
using MOB.Common.Util;

using SimpleInjector;

using Exception = System.Exception;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Farms
{
  class FarmDetailsFragment : PropertyEditingFragment
  {
    private MILEZOProgressBar mProgressBar;
    private RecyclerView mRecyclerView;

    private IMenuItem mMenuSave;

    /// <summary>
    /// Stays true until a load finishes without being cancelled, so a load cut short by a pause is
    /// retried on the next resume.
    /// </summary>
    private bool mIsFirstLoad = true;

    private FarmDetailsController mController;
    private FarmDetailsAdapter mAdapter;
    private ModelData<Farm> mData;
    /// <summary>
    /// Per-row editing states are kept across recreation by serializing them. They are handed to
    /// the adapter when the view is created and checked for errors before saving.
    /// </summary>
    private Dictionary<string, PropertyEditingState> mViewStates;
    private bool mIsLoading;
    private bool mIsDirty;

    /// <summary>
    /// -1 means no offset has been measured yet; real values are read from the recycler view when
    /// state is saved.
    /// </summary>
    private int mScrollX = -1;
    private int mScrollY = -1;

    public bool IsLoading
    {
      get { return mIsLoading; }
      // The UI is refreshed only when the value actually changes.
      set { if (mIsLoading != value) { mIsLoading = value; UpdateUiLoading(); } }
    }

    public ModelData<Farm> Data
    {
      get { return mData; }
      set { if (mData != value) { mData = value; UpdateUiData(); } }
    }

    private bool IsDirty
    {
      get { return mIsDirty; }
      // Unlike IsLoading and Data, every assignment refreshes the save item, even when the value
      // is the same.
      set { mIsDirty = value; UpdateUiMenuSave(); }
    }

    private void UpdateUiLoading()
    {
      RunOnUiThread(() =>
        {
          // Before resume, for example while OnCreate restores state, the views may not exist yet,
          // so the update is skipped and OnResume applies it again.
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
      RunOnUiThread(() =>
        {
          if (IsResumed && mMenuSave != null)
          {
            mMenuSave.SetEnabled(IsDirty);
          }
        });
    }

    public static FarmDetailsFragment NewInstance()
    {
      FarmDetailsFragment fragment = new FarmDetailsFragment();
      Bundle arguments = new Bundle();
      fragment.Arguments = arguments;
      return fragment;
    }

    public override void OnSaveInstanceState(Bundle outState)
    {
      base.OnSaveInstanceState(outState);

      // If the view is gone, the last known offsets are written instead.
      if (mRecyclerView != null)
      {
        mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
        mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
      }

      outState.PutInt("mScrollX", mScrollX);
      outState.PutInt("mScrollY", mScrollY);

      outState.PutBoolean("IsDirty", IsDirty);
      outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
      outState.PutBoolean("IsLoading", IsLoading);
      outState.PutString("Data", mController.SaveInstanceState(Data));

      // Once a view exists, the adapter holds the current states; without one, the restored or
      // empty dictionary is saved.
      if (mAdapter != null)
      {
        mViewStates = mAdapter.ViewStates;
      }
      outState.PutString("ViewStates", mViewStates.Serialize());
    }

    public override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);

      mController = AppState.Instance.Container.GetInstance<FarmDetailsController>();
      ActionBarTitle = mController.Title;


      if (savedInstanceState != null)
      {
        mScrollX = savedInstanceState.GetInt("mScrollX");
        mScrollY = savedInstanceState.GetInt("mScrollY");
        IsDirty = savedInstanceState.GetBoolean("IsDirty");
        mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
        // A load in progress is not carried over; mIsFirstLoad alone decides whether OnResume
        // fetches again.
        IsLoading = false;
        Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
        mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
      }
      else
      {
        Data = new ModelData<Farm>();
        mViewStates = new Dictionary<string, PropertyEditingState>();
      }
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
      View view = inflater.Inflate(Resource.Layout.fragment_farm_details, null);

      mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.farm_details_progressbar);

      mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.farm_details_recyclerview);
      // The base class Adapter property and the local field refer to the same adapter.
      Adapter = mAdapter = new FarmDetailsAdapter();
      mAdapter.ViewStates = mViewStates;
      mRecyclerView.SetAdapter(mAdapter);

      mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
      
      // Children are shifted by the saved offsets, which stay -1 when nothing was saved.
      mRecyclerView.OffsetChildrenHorizontal(mScrollX);
      mRecyclerView.OffsetChildrenVertical(mScrollY);

      mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

      HasOptionsMenu = true;
      return view;
    }

    public async override void OnResume()
    {
      base.OnResume();

      // Handlers are attached here and detached in OnPause, so each resumed period subscribes
      // once.
      mAdapter.RowClicked += HandleRowClick;
      mAdapter.PropertyIsDirty += HandlePropertyIsDirty;

      if (mIsFirstLoad)
      {
        IsLoading = true;
        MilezoEventArgs<ModelData<Farm>> resp = await mController.GetData();
        HandleGetData(resp);
        // The fragment may have been paused during the await. A response flagged as cancelled
        // keeps mIsFirstLoad true, so the next resume loads again.
        mIsFirstLoad = resp.IsCancelled;
        IsLoading = false;
      }

      UpdateUiData();
      UpdateUiLoading();
      UpdateUiMenuSave();
    }

    public override void OnPause()
    {
      base.OnPause();
      // Cancels pending controller requests, such as a load started in OnResume.
      mController.CancelAllRequests();
      mAdapter.RowClicked -= HandleRowClick;
      mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
    }

    public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
    {
      // Without write permission no menu is inflated, so mMenuSave stays null and UpdateUiMenuSave
      // leaves it alone.
      if (mController.HasWritePermission)
      {
        inflater.Inflate(Resource.Menu.menu_farm_details, menu);
        mMenuSave = menu.FindItem(Resource.Id.farm_details_menu_done);
        mMenuSave.SetTitle(Strings.App_Save);
        UpdateUiMenuSave();
      }
    }

    public override bool OnOptionsItemSelected(IMenuItem item)
    {
      if (mMenuSave.ItemId == item.ItemId)
      {
        // Takes the first editing state that reports an error; when several rows fail, dictionary
        // order decides which message is shown.
        MobErrorInfo error = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
        if (error != null)
        {
          CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK);
        }
        else
        {
          SetData();
        }

        return true;
      }

      return base.OnOptionsItemSelected(item);
    }

    private void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
    {
      IsDirty = isDirty;
    }

    private void HandleGetData(MilezoEventArgs<ModelData<Farm>> e)
    {
      // Only Ok replaces Data. Error shows an alert, and any other state leaves Data unchanged.
      switch (e.State)
      {
        case ResultState.Ok:
          Data = e.Data;
          break;
        case ResultState.Error:
          CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
          break;
      }
    }

    private async void SetData()
    {
      // Callers do not await this method; IsLoading shows the progress bar while the controller
      // saves Data.
      IsLoading = true;
      MilezoEventArgs e = await mController.SetData(Data);
      HandleSetData(e);
      IsLoading = false;
    }

    private void HandleSetData(MilezoEventArgs e)
    {
      switch (e.State)
      {
        case ResultState.Ok:
          // Activity is null if the fragment was detached during the save, in which case nothing
          // is finished.
          if (Activity != null)
          {
            Activity.SetResult(Android.App.Result.Ok, new Android.Content.Intent());
            Activity.Finish();
          }
          break;
        case ResultState.Error:
          CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
          break;
      }
    }
  }
}
