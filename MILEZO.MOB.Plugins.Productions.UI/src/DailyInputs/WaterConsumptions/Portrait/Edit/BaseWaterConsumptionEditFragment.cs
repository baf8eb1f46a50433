/*
 * Base Android fragment for editing one daily input record, identified by an id, a batch day and
 * serialized production data taken from its arguments or from saved state. The subclass supplies
 * the controller that loads, saves and deletes the record and the RecyclerView adapter that shows
 * its properties. The Data, IsLoading and IsDirty setters push each change to the list, the
 * progress bar and the Save item, but only while the fragment is resumed. On the first resume the
 * record is loaded. Adapter events are hooked in OnResume and unhooked in OnPause, where pending
 * controller requests are also cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Portrait;
using MILEZO.MOB.UI.Property;
using MILEZO.Shared.Core;
using Java.Lang;
using MOB.Common;
using MOB.Common.Data;
using MOB.Common.Error;
using Exception = System.Exception;
using String = System.String;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Edit
{
    /// <summary>
    /// Subclasses provide the controller through GetController, called in OnCreate, and the adapter
    /// through GetAdapter, called in OnCreateView, so the controller exists before any view or menu
    /// code uses it.
    /// </summary>
    internal abstract class BaseWaterConsumptionEditFragment<TData, TDataManager> : MILEZO.MOB.UI.Property.UI.PropertyEditingFragment
    where TData : class, IWaterConsumption, new()
    where TDataManager : BaseProductionDailyInputModelManager<TData>
{
    private RecyclerView mRecyclerView;
    private MILEZO.MOB.UI.Widget.MILEZOProgressBar mProgressBar;
    private IMenuItem mMenuSave;
    private IMenuItem mMenuDelete;

    /// <summary>
    /// Stays true until a load returns without being cancelled, and is saved with the state, so an
    /// interrupted first load is retried on the next OnResume.
    /// </summary>
    private bool mIsFirstLoad = true;
    private String mId;
    private int mBatchDay;
    protected ProductionData mProdData;

    /// <summary>
    /// Captured from the RecyclerView in OnSaveInstanceState and replayed as child offsets in
    /// OnCreateView.
    /// </summary>
    private int mScrollX = -1;
    private int mScrollY = -1;

    //Setup
    protected BaseWaterConsumptionDetailController<TData, TDataManager> mController;
    protected BaseWaterConsumptionEditAdapter<TData> mAdapter;
    /// <summary>
    /// Per-property editing state keyed by string; it is shared with the adapter in OnCreateView
    /// and scanned by SetData for errors before saving.
    /// </summary>
    protected Dictionary<string, PropertyEditingState>  mViewStates;

    //Data
    private bool mIsLoading;

    private WaterConsumptionData<TData> mData;

    public abstract BaseWaterConsumptionDetailController<TData, TDataManager> GetController();

    public abstract BaseWaterConsumptionEditAdapter<TData> GetAdapter();

    /// <summary>
    /// Reads mController, so it only works after OnCreate has run.
    /// </summary>
    public override string ActionBarTitle => mController.GetTitle(mBatchDay);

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

    public WaterConsumptionData<TData> Data
    {
        get { return mData; }
        set
        {
            // Compared by reference, so assigning the same instance again does not rebind the
            // adapter.
            if (mData != value)
            {
                mData = value;
                UpdateUiData();
            }
        }
    }

    private bool mIsDirty;

    public bool IsDirty
    {
        get { return mIsDirty; }
        set
        {
            // Unlike the other setters, this one always refreshes the Save item, even when the
            // value is unchanged.
            mIsDirty = value;
            UpdateUiMenuSave();
        }
    }

    /// <summary>
    /// Each UpdateUi method posts to the UI thread and does nothing unless the fragment is resumed;
    /// OnResume calls all of them at its end, so changes made while paused are shown then.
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

    private void UpdateUiMenuSave()
    {
        RunOnUiThread(() =>
        {
            if (IsResumed)
            {
                if (mMenuSave != null)
                {
                    // Save is enabled only when there are unsaved edits and the controller grants
                    // edit permission for the loaded model; a null Data or ModelData reaches the
                    // controller as null.
                    mMenuSave.SetEnabled(IsDirty && mController.HasEditPermission(mData?.ModelData?.Model));
                }
            }
        });
    }

    private void UpdateUiMenuDelete()
    {
        RunOnUiThread(() =>
        {
            if (IsResumed)
            {
                if (mMenuDelete != null)
                {
                    mMenuDelete.SetEnabled(mController.HasDeletePermission(mData?.ModelData?.Model));
                }
            }
        });
    }

    /// <summary>
    /// Builds the arguments that OnCreate reads when there is no saved state; prodData is
    /// serialized here, so it must not be null.
    /// </summary>
    public static Android.OS.Bundle CreateArgument(string id, int batchDay, ProductionData prodData)
    {
        Android.OS.Bundle args = new Android.OS.Bundle();
        args.PutString("mId", id);
        args.PutInt("mBatchDay", batchDay);
        args.PutString("mProdData", prodData.Serialize());
        return args;
    }

    public override void OnSaveInstanceState(Android.OS.Bundle outState)
    {
        base.OnSaveInstanceState(outState);
        // Live offsets are read before writing, so a rotation keeps the list position; without a
        // list the last known values are written.
        if (mRecyclerView != null)
        {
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
        outState.PutString("Data", mController.SaveInstanceState(Data));
        outState.PutString("mProdData", mProdData.Serialize());
        // The adapter's ViewStates are copied back first, so the saved dictionary includes edits
        // made since OnCreateView.
        if (mAdapter != null)
        {
            mViewStates = mAdapter.ViewStates;
        }
        outState.PutString("ViewStates", mViewStates.Serialize());
    }

    public override void OnCreate(Android.OS.Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);
            // Assigned before any state is restored, because RestoreInstance and the Save refresh
            // triggered by the IsDirty setter both use the controller.
            mController = GetController();

        if (savedInstanceState != null)
        {
            mScrollX = savedInstanceState.GetInt("mScrollX");
            mScrollY = savedInstanceState.GetInt("mScrollY");
            mId = savedInstanceState.GetString("mId");
            mBatchDay = savedInstanceState.GetInt("mBatchDay");
                IsDirty = savedInstanceState.GetBoolean("IsDirty");
            mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
            // A request that was running when the state was saved was cancelled in OnPause, so
            // loading starts cleared; a first load still pending runs again in OnResume, which
            // also refreshes the progress bar.
            IsLoading = false;
                Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
            mProdData = savedInstanceState.GetString("mProdData").Deserialize<ProductionData>();
            mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
        }
        else
        {
            // On a fresh start the record comes from the CreateArgument values, and an empty data
            // holder stands in until OnResume loads the real one.
            mId = Arguments.GetString("mId");
            mBatchDay = Arguments.GetInt("mBatchDay");
            mProdData = Arguments.GetString("mProdData").Deserialize<ProductionData>();
                Data = new WaterConsumptionData<TData>();
            mViewStates = new Dictionary<string, PropertyEditingState>();
        }
    }

    public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
    {
        View view = inflater.Inflate(Resource.Layout.fragment_production_dailyinput, null);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_dailyinput_recyclerview);
            mProgressBar = view.FindViewById<MILEZO.MOB.UI.Widget.MILEZOProgressBar>(Resource.Id.production_dailyinput_progressbar);

        // The adapter is also stored in the base class's Adapter property and given the shared
        // view-state dictionary, so row edits land in mViewStates.
        Adapter = mAdapter = GetAdapter();

        mAdapter.ViewStates = mViewStates;

        mRecyclerView.SetAdapter(mAdapter);
        mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
        mRecyclerView.OffsetChildrenHorizontal(mScrollX);
        mRecyclerView.OffsetChildrenVertical(mScrollY);

        mRecyclerView.AddItemDecoration(new MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration.MILEZODividerItemDecoration(Activity, MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration.MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

        // Without this flag OnCreateOptionsMenu is not called, and the Save and Delete items stay
        // null.
        HasOptionsMenu = true;

        return view;
    }

    public override async void OnResume()
    {
        base.OnResume();
        // Handlers are attached here and detached in OnPause, so adapter events reach the fragment
        // only while it is resumed.
        mAdapter.RowClicked += HandleRowClick;
        mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
        mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;
        if (mIsFirstLoad)
        {
            IsLoading = true;
                // If the fragment pauses during this await, OnPause cancels the request; when the
                // result reports IsCancelled, mIsFirstLoad stays true and the next OnResume loads
                // again.
                var result = await mController.GetEditData(mId, mProdData, mBatchDay);
            HandleGetData(result);
            mIsFirstLoad = result.IsCancelled;
            IsLoading = false;
        }
        // Refreshes everything again, because updates posted while the fragment was not resumed
        // were skipped.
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
        // Stops the controller's pending requests; OnCreate relies on this when it clears
        // IsLoading after a restore.
        mController.CancelAllRequests();
    }

    public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
    {
        inflater.Inflate(Resource.Menu.menu_production_dailyinput_edit, menu);
        mMenuSave = menu.FindItem(Resource.Id.production_dailyinput_edit_menu_save);
        mMenuSave.SetTitle(MILEZO.MOB.Core.Resources.Strings.App_Save);
        mMenuDelete = menu.FindItem(Resource.Id.production_dailyinput_edit_menu_delete);
        mMenuDelete.SetTitle(MILEZO.MOB.Core.Resources.Strings.App_Delete);

        // The menu can be created after OnResume, so the enabled states are applied here too.
        UpdateUiMenuSave();
        UpdateUiMenuDelete();
    }

    public override bool OnOptionsItemSelected(IMenuItem item)
    {
        // Compares item ids, so both menu fields must already be set by OnCreateOptionsMenu.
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


    protected virtual void HandlePropertyIsDirty(MILEZO.MOB.Data.Property.IObjProperty property, bool isDirty)
    {
        // Any dirty notification sets IsDirty to true whatever the isDirty argument says, and
        // nothing in this class sets it back to false.
        IsDirty = true;
    }

    protected virtual void HandleAfterPropertyChanged(MILEZO.MOB.Data.Property.IObjProperty property)
    {
        // The controller may update other values in Data after one property changes, so the whole
        // list is redrawn instead of single rows.
        List<string> updatedPropertyIds = mController.HandleOnPropertyChanged(property.Metadata.Id, Data);
        mAdapter.NotifyDataSetChanged();
    }

    private void HandleGetData(MilezoEventArgs<WaterConsumptionData<TData>> e)
    {
        // Any other state leaves Data untouched and shows no message.
        switch (e.State)
        {
            case ResultState.Success:
                Data = e.Data;
                break;
            case ResultState.Error:
                CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message, MILEZO.MOB.Core.Resources.Strings.App_OK, null, null, null, null, null, null);
                break;
        }
    }

    protected void HandleSetData(MilezoEventArgs e)
    {
        switch (e.State)
        {
            case ResultState.Success:
                // On success the activity is closed and a saved message is shown; when the
                // fragment has no Activity, neither happens.
                if (Activity != null)
                {
                    Activity.Finish();
                        ShowSuccess(ProductionsStrings.DailyInput_InputSaved);
                }
                break;
            case ResultState.Error:
                CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message, MILEZO.MOB.Core.Resources.Strings.App_OK, null, null, null, null, null, null);
                break;
        }
    }

    private void HandleRemoveData(MilezoEventArgs e)
    {
        // Same pattern as HandleSetData, but a successful delete closes the activity without
        // showing a message.
        switch (e.State)
        {
            case ResultState.Success:
                if (Activity != null)
                {
                    Activity.Finish();
                }
                break;
            case ResultState.Error:
                CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message, MILEZO.MOB.Core.Resources.Strings.App_OK, null, null, null, null, null, null);
                break;
        }
    }

    protected virtual async void SetData()
    {
        //Validations
        var errors = mViewStates.Where((vs) => vs.Value.HasError).Select((vs) => vs.Value.ErrorInfo);

        MobErrorInfo errorInfo = errors.FirstOrDefault();
        if (errorInfo != null)
        {
        CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, errorInfo.Message, MILEZO.MOB.Core.Resources.Strings.App_OK, null, null, null, null, null, null);
        return;
        }

        // The progress bar stays up for the whole update, and IsLoading is cleared after the
        // result is handled, whatever its state.
        IsLoading = true;

        var result = await mController.UpdateData(mData.ModelData, mProdData, mBatchDay);

        HandleSetData(result);
        IsLoading = false;
    }

    protected void DeleteData()
    {
        // The delete runs only from the dialog's OK button; Cancel has no handler, so it just
        // closes the dialog.
        EventHandler<Android.Content.DialogClickEventArgs> okDelegate = async (s, e) =>
        {
            IsLoading = true;

            var result = await mController.DeleteData(mId);

            HandleRemoveData(result);
            IsLoading = false;
        };

        CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Confirmation, MILEZO.MOB.Core.Resources.Strings.App_AreYouSure_Delete, MILEZO.MOB.Core.Resources.Strings.App_OK, okDelegate, MILEZO.MOB.Core.Resources.Strings.App_Cancel, null, null, null, null);
    }
}
}
