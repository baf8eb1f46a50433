/*
 * Shows a temperature daily input for one batch day as an editable property list, and lets the
 * user save or delete it. NewInstance packs the id, the batch day and the serialized
 * ProductionData into the fragment arguments. OnCreate reads these back, or on recreation restores
 * them from the saved bundle along with the edited data, the dirty flag and the per-row editing
 * states. OnResume wires the adapter's events and fetches the data through
 * TemperatureDetailController until a load finishes without being cancelled, and OnPause unhooks
 * the events and cancels pending controller requests. Save and delete also go through the
 * controller, and each closes the activity on success.
 */
using System;
using System.Collections.Generic;

using Android.OS;
using Android.Views;
using Android.Widget;

using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Plugins.Productions.Core;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Temperatures;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Temperatures.Portrait;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Temperatures.Portrait.Edit
{
  public class TemperatureEditFragment : PropertyEditingFragment
  {
    #region -- Private Members --

    /// <summary>
    /// Stays true until a data load finishes without cancellation, so a load cut short is tried
    /// again on the next resume.
    /// </summary>
    private bool mIsFirstLoad = true;
    /// <summary>
    /// Scroll offsets are captured in OnSaveInstanceState and applied to the list again in
    /// OnCreateView; they stay -1 until a save happens.
    /// </summary>
    private int mScrollX = -1;
    private int mScrollY = -1;

    #endregion

    #region -- Private UI Members --

    private Android.Support.V7.Widget.RecyclerView mRecyclerView = null;
    private MILEZOProgressBar mProgressBar = null;
    private IMenuItem mMenuSave = null;
    private IMenuItem mMenuDelete = null;

    #endregion

    #region -- Private Data/Controller Members --

    private string mId = null;
    private int mBatchDay = 0;
    private ProductionData mProdData = null;

    private TemperatureDetailController mController = null;

    private TemperatureEditAdapter mAdapter = null;
    /// <summary>
    /// Per-row editing states keyed by string, shared with the adapter and carried across
    /// recreation as a serialized dictionary.
    /// </summary>
    private Dictionary<string, PropertyEditingState> mViewStates = null;

    #endregion

    #region -- Public Properties --

    private bool mIsLoading = false;
    public bool IsLoading
    {
      get { return mIsLoading; }
      set
      {
        if (mIsLoading != value)
        {
          mIsLoading = value;
          UpdateUiLoading ();
        }
      }
    }

    private TemperatureData mData = null;
    public TemperatureData Data
    {
      get { return mData; }
      set
      {
        if (mData != value)
        {
          mData = value;
          UpdateUiData ();
        }
      }
    }

    private bool mIsDirty = false;
    private bool IsDirty
    {
      get { return mIsDirty; }
      set
      {
        // The save menu is refreshed on every assignment, even when the value does not change.
        mIsDirty = value;
        UpdateUiMenuSave ();
      }
    }

    #endregion

    #region -- UI --

    private void UpdateUiLoading()
    {
      // Every UI update runs on the UI thread and is skipped while the fragment is not resumed, so
      // setting IsLoading or Data before the views exist leaves them untouched. OnResume repeats
      // these updates to catch up.
      RunOnUiThread(() =>
      {
        if (IsResumed)
        {
          mProgressBar.Visibility = (IsLoading) ? ViewStates.Visible : ViewStates.Gone;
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

    private void UpdateUiMenuSave ()
    {
      RunOnUiThread(() =>
      {
        if (IsResumed && mMenuSave != null)
        {
          // Save is enabled only when something has been edited and the controller grants edit
          // permission for the loaded model. The null-conditional chain passes null when no model
          // is loaded.
          mMenuSave.SetEnabled(IsDirty && mController.HasEditPermission(mData?.ModelData?.Model));
        }
      });
    }

    private void UpdateUiMenuDelete()
    {
      RunOnUiThread(() =>
      {
        if (IsResumed && mMenuDelete != null)
        {
          mMenuDelete.SetEnabled(mController.HasDeletePermission(mData?.ModelData?.Model));
        }
      });
    }

    #endregion

    #region -- Public Methods --

    public static TemperatureEditFragment NewInstance(string id, int batchDay, ProductionData prodData)
    {
      var frag = new TemperatureEditFragment { Arguments = new Bundle() };
      frag.Arguments.PutString("mId", id);
      frag.Arguments.PutInt("mBatchDay", batchDay);
      // ProductionData travels as a serialized string and is deserialized in OnCreate.
      frag.Arguments.PutString("mProdData", prodData.Serialize());
      return frag;
    }

    public override void OnSaveInstanceState(Bundle outState)
    {
      base.OnSaveInstanceState(outState);

      if (mRecyclerView != null)
      {
        // Offsets are refreshed only while the list exists; otherwise the last captured values are
        // saved again.
        mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
        mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
      }

      outState.PutInt("mScrollX", mScrollX);
      outState.PutInt("mScrollY", mScrollY);
      outState.PutString("mId", mId);
      outState.PutInt("mBatchDay", mBatchDay);
      outState.PutBoolean("IsDirty", IsDirty);
      outState.PutBoolean("isFirstLoad", mIsFirstLoad);
      outState.PutBoolean("IsLoading", IsLoading);
      outState.PutString("Data", this.Data.Serialize());
      outState.PutString("mProdData", mProdData.Serialize());

      // The adapter's current view states take priority over the field, so edits made on screen
      // survive recreation.
      if (mAdapter != null)
        mViewStates = mAdapter.ViewStates;
      outState.PutString("ViewStates", mViewStates.Serialize());
    }

    public override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);

      mController = AppState.Instance.Container.GetInstance<TemperatureDetailController>();

      if (savedInstanceState != null)
      {
        // Recover State
        mScrollX = savedInstanceState.GetInt("mScrollX");
        mScrollY = savedInstanceState.GetInt("mScrollY");
        mId = savedInstanceState.GetString("mId");
        mBatchDay = savedInstanceState.GetInt("mBatchDay");
        IsDirty = savedInstanceState.GetBoolean("IsDirty");
        mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
        // A load in progress does not survive recreation, so loading is reset instead of restored,
        // and the restored mIsFirstLoad decides whether OnResume loads again.
        IsLoading = false;
        // The controller rebuilds TemperatureData from its serialized form.
        Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
        mProdData = savedInstanceState.GetString("mProdData").Deserialize<ProductionData>();
        mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
      }
      else
      {
        // Initialize UI
        mId = Arguments.GetString("mId");
        mBatchDay = Arguments.GetInt("mBatchDay");
        mProdData = Arguments.GetString("mProdData").Deserialize<ProductionData>();

        // Empty placeholder data until the load in OnResume replaces it.
        this.Data = new TemperatureData ();
        mViewStates = new Dictionary<string, PropertyEditingState>();
      }

      // Configure Variables
      this.ActionBarTitle = mController.GetTitle(mBatchDay);
    }

    public override void OnDestroy()
    {
      base.OnDestroy();
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
      View view = inflater.Inflate(Resource.Layout.fragment_production_dailyinput, null);

      mRecyclerView = view.FindViewById<Android.Support.V7.Widget.RecyclerView>(Resource.Id.production_dailyinput_recyclerview);
      mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_dailyinput_progressbar);

      // The adapter is also handed to the base class through its Adapter property, and it receives
      // the view states restored in OnCreate.
      Adapter = mAdapter = new TemperatureEditAdapter (mData);
      mAdapter.ViewStates = mViewStates;
      mRecyclerView.SetAdapter(mAdapter);
      mRecyclerView.SetLayoutManager(new Android.Support.V7.Widget.LinearLayoutManager(Activity));
      mRecyclerView.OffsetChildrenHorizontal(mScrollX);
      mRecyclerView.OffsetChildrenVertical(mScrollY);
      mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

      // Needed so that Android calls OnCreateOptionsMenu for this fragment.
      HasOptionsMenu = true;

      return view;
    }

    public override void OnDestroyView()
    {
      base.OnDestroyView();
    }

    public async override void OnResume()
    {
      base.OnResume();

      // Handlers are attached here and detached in OnPause, so adapter events reach the fragment
      // only while it is active.
      mAdapter.RowClicked += HandleRowClick;
      mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
      mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

      if (mIsFirstLoad)
      {
        // Get Data
        IsLoading = true;
        // A cancelled result leaves mIsFirstLoad true, so the next OnResume fetches again.
        var result = await mController.GetEditData(mId, mProdData, mBatchDay);
        HandleGetData(result);
        mIsFirstLoad = result.IsCancelled;
        IsLoading = false;
      }

      // Pushes the current state to the UI, covering any updates that were skipped while the
      // fragment was not resumed.
      UpdateUiData();
      UpdateUiLoading();
      UpdateUiMenuSave();
      UpdateUiMenuDelete();
    }

    public override void OnPause()
    {
      base.OnPause();

      mAdapter.RowClicked -= HandleRowClick;
      mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
      mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;
      // Pending controller requests are cancelled when the fragment leaves the foreground.
      mController.CancelAllRequests();
    }

    public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
    {
      inflater.Inflate(Resource.Menu.menu_production_dailyinput_edit, menu);

      // The menu items are kept so their enabled state can change later and so
      // OnOptionsItemSelected can match a selection by item id.
      mMenuSave = menu.FindItem(Resource.Id.production_dailyinput_edit_menu_save);
      mMenuSave.SetTitle(Strings.App_Save);

      mMenuDelete = menu.FindItem(Resource.Id.production_dailyinput_edit_menu_delete);
      mMenuDelete.SetTitle(Strings.App_Delete);

      UpdateUiMenuSave();
      UpdateUiMenuDelete();
    }

    public override bool OnOptionsItemSelected(IMenuItem item)
    {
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

      return base.OnOptionsItemSelected(item);
    }

    #endregion

    #region -- Event Handlers --

    private void HandleOnDataUpdated(MilezoEventArgs<TemperatureData> e)
    {
      HandleGetData(e);
    }

    /// <summary>
    /// Any dirty notification marks the form dirty; only a restored state can set it back to false.
    /// </summary>
    private void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
    {
      IsDirty = true;
    }

    /// <summary>
    /// The controller returns the ids of the properties affected by this change, and the adapter
    /// refreshes only those rows.
    /// </summary>
    protected virtual void HandleAfterPropertyChanged(IObjProperty property)
    {
      var propChangedList = mController.HandleOnPropertyChanged(property.Metadata.Id, Data);
      mAdapter.NotifyPropertyChanged(propChangedList);
    }

    private void HandleGetData(MilezoEventArgs<TemperatureData> e)
    {
      // Cancelled results are ignored and errors show an alert with the error message. On success
      // Data is replaced, which in turn updates the adapter.
      switch (e.State)
      {
        case ResultState.Cancelled:
          break;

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
        case ResultState.Cancelled:
          break;

        case ResultState.Success:
          // Finishing and the success message are skipped when the fragment is no longer attached
          // to an activity.
          if (Activity != null)
          {
            Activity.Finish();
            ShowSuccess(ProductionsStrings.DailyInput_InputSaved);
          }
          break;

        case ResultState.Error:
          CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
          break;
      }
    }

    private void HandleRemoveData(MilezoEventArgs e)
    {
      switch (e.State)
      {
        case ResultState.Cancelled:
          break;

        case ResultState.Success:
          Activity?.Finish();
          break;

        case ResultState.Error:
          CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
          break;
      }
    }

    private async void SetData ()
    {
      IsLoading = true;
      // Only the model data is sent, together with the production data and batch day read at
      // creation.
      var e = await mController.UpdateData(Data.ModelData, mProdData, mBatchDay);
      HandleSetData(e);
      IsLoading = false;
    }

    private void DeleteData()
    {
      // The delete runs only after the user confirms the dialog, and the loading indicator stays
      // shown while the request runs.
      EventHandler<Android.Content.DialogClickEventArgs> yesHandler = async (s, e) =>
      {
        IsLoading = true;
        var result = await mController.DeleteData(mId);
        HandleRemoveData(result);
        IsLoading = false;
      };

      CreateAndShowAlert(Strings.App_Confirmation, Strings.App_AreYouSure_Delete, Strings.App_OK, yesHandler, Strings.App_Cancel);
    }

    #endregion
  }
}
