/*
 * Creates a new emergency power supply test for a location: a controller fetches a model with its
 * editable properties, an adapter shows it as rows in a recycler list, and a save menu item sends
 * it back through the controller. NewInstance puts the location id and a first-load flag into the
 * arguments. OnCreate reads these from the arguments or restores them from saved state,
 * OnCreateView builds the adapter from the current data and view states, and OnResume fetches data
 * while the flag is set. The Data and IsLoading setters refresh the UI only while the fragment is
 * resumed, so OnResume applies both again. Saving is refused while any row's editing state reports
 * an error.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Data.Locations.Activities.EmergencyPowerSupplyTests;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using Java.Lang;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Houses.Core.Activities.EmergencyPowerSupplyTests;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.EmergencyPowerSupplyTests
{
  public class EmergencyPowerSupplyTestNewFragment: PropertyEditingFragment
  {
    #region Views

    private MILEZOProgressBar mProgressBar;
    private RecyclerView mRecyclerView;

    private IMenuItem mMenuSave;
    #endregion

    /// <summary>
    /// Stay -1 until OnSaveInstanceState reads real offsets from the list, or saved state supplies
    /// them.
    /// </summary>
    private int mScrollX = -1;
    private int mScrollY = -1;

    private EmergencyPowerSupplyTestAddController mController;
    private EmergencyPowerSupplyTestNewAdapter mAdapter;

    private string mLocationId;
    /// <summary>
    /// True for instances made by NewInstance and kept across recreation, so OnResume keeps
    /// fetching until a fetch finishes without being cancelled.
    /// </summary>
    private bool mIsFirstLoad;
    /// <summary>
    /// Editing state per row key, passed to the adapter, searched for errors on save and serialized
    /// across recreation.
    /// </summary>
    private Dictionary<string, PropertyEditingState> mViewStates;

    private bool mIsLoading;
    /// <summary>
    /// Only a changed value reaches the progress bar, so setting the same value twice does no UI
    /// work.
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

    private ModelData<LocationEmergencyPowerSupplyTest> mData;
    /// <summary>
    /// A refresh happens only when the reference changes, so changing fields inside the same
    /// instance does not push it to the adapter.
    /// </summary>
    public ModelData<LocationEmergencyPowerSupplyTest> Data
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
    #region Update Ui

    /// <summary>
    /// Posted to the UI thread and dropped if the fragment is not resumed; OnResume calls it again
    /// so the current state still appears.
    /// </summary>
    private void UpdateUiLoading()
    {
      RunOnUiThread(() =>
        {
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
          if (IsResumed)
          {
            if (mAdapter != null)
            {
              mAdapter.Datas = mData;
            }
          }
        });
    }
    #endregion

    #region Life cycle

    /// <summary>
    /// The first-load flag is set to true so that the first OnResume fetches the data for this
    /// location.
    /// </summary>
    public static EmergencyPowerSupplyTestNewFragment NewInstance(string locationId)
    {
      EmergencyPowerSupplyTestNewFragment fragment = new EmergencyPowerSupplyTestNewFragment();
      Bundle bundle = new Bundle();

      bundle.PutString("mLocationId", locationId);
      bundle.PutBoolean("mIsFirstLoad", true);

      fragment.Arguments = bundle;
      return fragment;
    }
    /// <summary>
    /// Offsets are read from the live list when it exists; otherwise the values restored earlier
    /// are written back unchanged.
    /// </summary>
    public override void OnSaveInstanceState(Bundle outState)
    {
      base.OnSaveInstanceState(outState);
      if (mRecyclerView != null)
      {
        mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
        mScrollY =mRecyclerView.ComputeVerticalScrollOffset();
      }
      outState.PutInt("mScrollX", mScrollX);
      outState.PutInt("mScrollY", mScrollY);
      outState.PutString("mLocationId", mLocationId);
      outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
      outState.PutBoolean("IsLoading", IsLoading);
      outState.PutString("Data", Data.Serialize());
      // The adapter's view states are read back so that row edits survive the fragment being
      // recreated.
      if (mAdapter != null)
      {
        mViewStates = mAdapter.ViewStates;
      }
      outState.PutString("ViewStates", mViewStates.Serialize());
    }
    public override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);
      // The controller comes from the app container and is used for the title, loading, building
      // properties, saving and cancelling.
      mController = AppState.Instance.Container.GetInstance<EmergencyPowerSupplyTestAddController>();

      ActionBarTitle = mController.Title;
      if (savedInstanceState != null)
      {
        mScrollX = savedInstanceState.GetInt("mScrollX");
        mScrollY = savedInstanceState.GetInt("mScrollY");
        mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
        mLocationId = savedInstanceState.GetString("mLocationId");
        // A restored instance starts out not loading; mIsFirstLoad alone decides whether OnResume
        // fetches again.
        IsLoading = false;
        ModelData<LocationEmergencyPowerSupplyTest> data = savedInstanceState.GetString("Data").Deserialize<ModelData<LocationEmergencyPowerSupplyTest>>();
        // Properties are rebuilt from the restored model through the controller; only the
        // deserialized model is reused.
        data.Properties = mController.GetPropertiesWithData(data.Model);
        Data = data;
        mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
      }
      else
      {
        mLocationId = Arguments.GetString("mLocationId");
        mIsFirstLoad = Arguments.GetBoolean("mIsFirstLoad");
        Data = new ModelData<LocationEmergencyPowerSupplyTest>();
        mViewStates = new Dictionary<string, PropertyEditingState>();
      }
    }

    public override void OnDestroy()
    {
      base.OnDestroy();
    }
    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
      // Use this to return your custom view for this Fragment
      View view = inflater.Inflate(Resource.Layout.fragment_house_activity, null);

      // find View Controls
      mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.house_activity_progressbar);
      mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.house_activity_recyclerview);

      // The adapter is also stored in the base Adapter property, and it receives the current data
      // and view states.
      Adapter = mAdapter = new EmergencyPowerSupplyTestNewAdapter(mData);
      mAdapter.ViewStates = mViewStates;
      mRecyclerView.SetAdapter(mAdapter);

      mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
      mRecyclerView.OffsetChildrenHorizontal(mScrollX);
      mRecyclerView.OffsetChildrenVertical(mScrollY);
      mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
     
      // Lets OnCreateOptionsMenu add the save item.
      HasOptionsMenu = true;
      return view;
    }
    public override void OnDestroyView()
    {
      base.OnDestroyView();
    }
    public override async void OnResume()
    {
      base.OnResume();

      // Subscribed here and removed in OnPause, so handlers are not added twice across pause and
      // resume cycles.
      mAdapter.RowClicked += HandleRowClick;
      if (mIsFirstLoad)
      {
        IsLoading = true;
        MilezoEventArgs<ModelData<LocationEmergencyPowerSupplyTest>> getResponse = await mController.GetData(mLocationId);
        // Data is replaced only on an Ok result; an error shows an alert and leaves Data as it
        // was.
        HandleGetData(getResponse);
        // Stays set when a pause cancelled the request, so the next resume fetches again.
        mIsFirstLoad = getResponse.IsCancelled;
        IsLoading = false;
      }
      // Updates made by the setters while the fragment was not resumed were skipped, so both are
      // applied again here.
      UpdateUiData();
      UpdateUiLoading();
    }
    public override void OnPause()
    {
      base.OnPause();

      // Pending requests end as cancelled, and that result is what keeps mIsFirstLoad set in
      // OnResume.
      mController.CancelAllRequests();
      mAdapter.RowClicked -= HandleRowClick;
    }
    #endregion

    #region Private Methods UI

    #region Menu
    public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
    {
      inflater.Inflate(Resource.Menu.menu_house_activity_add, menu);

      mMenuSave = menu.FindItem(Resource.Id.house_activity_menu_save);
      mMenuSave.SetTitle(Strings.App_Save);
    }
    public override bool OnOptionsItemSelected(IMenuItem item)
    {
      // Only the save item is handled here; any other item goes to the base class.
      if (mMenuSave.ItemId == item.ItemId)
      {
        // Only the first row in error is reported, in the dictionary's enumeration order.
        global::MOB.Common.Error.MobErrorInfo errorInfo = (mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo)).FirstOrDefault();
        if (errorInfo != null)
        {
          CreateAndShowAlert(Strings.App_Error_Title, errorInfo.Message, Strings.App_OK);
        }
        else
        {
          SetData();
        }
        return true;
      }
      return base.OnOptionsItemSelected(item);
    }
    #endregion

    #region Add data callback
    /// <summary>
    /// Ok replaces Data, which refreshes the adapter through the setter; Error shows an alert; any
    /// other state is ignored.
    /// </summary>
    private void HandleGetData(MilezoEventArgs<ModelData<LocationEmergencyPowerSupplyTest>> e)
    {
      switch (e.State)
      {
        case global::MOB.Common.Data.ResultState.Ok:
          Data = e.Data;
          break;

        case global::MOB.Common.Data.ResultState.Error:
          CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
          break;
      }
    }
    #endregion

    #region Save callback
    private void HandleSetData(MilezoEventArgs e)
    {
      switch (e.State)
      {
        case global::MOB.Common.Data.ResultState.Ok:
          // The callback runs after an await, so Activity is checked before the result is set and
          // the activity is finished.
          if (Activity != null)
          {
            // The caller receives Result.Ok with an empty intent.
            Activity.SetResult(Result.Ok, new Intent());
            Activity.Finish();
          }
          break;

        case global::MOB.Common.Data.ResultState.Error:
          CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
          break;
      }
    }
    private async void SetData()
    {
      // Ignores repeated save taps while a request is running; the flag is cleared after any
      // response.
      if (IsLoading)
      {
        return;
      }
      IsLoading = true;
      var response = await mController.SetData(Data);
      HandleSetData(response);
      IsLoading = false;
    }
    #endregion

    #endregion

  }
}
