/*
 * A generic portrait screen for entering one batch day's egg count and submitting it through a
 * controller. OnCreate gets the controller and rebuilds the production data, batch day, data and
 * per-field edit states, either from the creation arguments or from saved state. OnCreateView
 * builds the adapter over that data. The first OnResume loads the add data asynchronously.
 * Property edits go back to the controller for recalculation, and SetData checks the stored field
 * errors before creating the record. The IsLoading and Data setters push changes to the view on
 * the UI thread, but only while the fragment is resumed, so OnResume repeats both updates to catch
 * up on changes made earlier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggCounts;
using MILEZO.MOB.Plugins.Productions.Core;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggCounts.Portrait;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggCounts.Portrait.Add
{
    using Core.DailyInputs;

    internal abstract class BaseEggCountAddFragment<TData, TDataManager> : PropertyEditingFragment
    where TData : class, IEggCount, new()
    where TDataManager : BaseProductionDailyInputModelManager<TData>
    {
        /// <summary>
        /// -1 until a saved state supplies the recycler's scroll offsets; OnCreateView applies them
        /// as child offsets.
        /// </summary>
        int mScrollX = -1;
        int mScrollY = -1;
        /// <summary>
        /// Stays true until a first load finishes without being cancelled, so a load cut short by
        /// OnPause is retried on the next resume.
        /// </summary>
        bool mIsFirstLoad = true;

        MILEZOProgressBar mProgressBar;
        RecyclerView mRecyclerView;

        Snackbar mSnackbar;

        protected int mBatchDay;
        protected ProductionData mProdData;
        protected BaseEggCountDetailController<TData, TDataManager> mController;
        BaseEggCountAddAdapter<TData> mAdapter;
        /// <summary>
        /// Per-property edit state keyed by string; it is given to the adapter in OnCreateView,
        /// read back from it on save, and scanned for errors by SetData.
        /// </summary>
        protected Dictionary<string, PropertyEditingState> mViewStates = null;

        /// <summary>
        /// Null when the host context does not implement IDailyInputSaveable, so every use checks
        /// for null.
        /// </summary>
        IDailyInputSaveable mListener;

        public abstract BaseEggCountDetailController<TData, TDataManager> GetController();
        public abstract BaseEggCountAddAdapter<TData> GetAdapter();

        public override string ActionBarTitle
        {
            get
            {
                // The title is asked for before OnCreate sets the controller, so an empty title is
                // returned until then.
                if (mController == null)
                    return string.Empty;

                return mController.GetTitle(mBatchDay);
            }
        }

        bool mIsLoading = false;
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                // Only a real change triggers a UI update, so setting the same value again costs
                // nothing.
                if (mIsLoading == value) return;
                mIsLoading = value;
                UpdateUiLoading();
            }
        }

        EggCountData<TData> mData;
        public EggCountData<TData> Data
        {
            get { return mData; }
            set
            {
                if (mData == value) return;
                mData = value;
                UpdateUiData();
            }
        }

        void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                // Before OnCreateView or after OnPause the views are missing or hidden, so the
                // update is skipped; OnResume applies the current state again.
                if (!IsResumed) return;
                mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
            });
        }

        void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                if (!IsResumed) return;
                if (mAdapter != null)
                    mAdapter.Datas = mData;

                // When the day's maximum is reached, a banner is shown and saving is turned off on
                // the host; otherwise the banner is removed and saving is turned back on.
                UpdateMaxReach(mData.IsMaxReach);
                if (mListener != null)
                    mListener.Saveable = !mData.IsMaxReach;
            });
        }

        /// <summary>
        /// These keys are the ones OnCreate reads when there is no saved state, so both sides must
        /// change together.
        /// </summary>
        public static Bundle CreateArgument(ProductionData prodData, int batchDay)
        {
            var arguments = new Bundle();
            arguments.PutString("mProdData", prodData.Serialize());
            arguments.PutInt("mBatchDay", batchDay);
            return arguments;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            if (mRecyclerView != null)
            {
                // The current offsets are taken from the live list, so a rotation restores the
                // position the user actually scrolled to.
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutInt("mBatchDay", mBatchDay);
            outState.PutString("Data", mController.SaveInstanceState(Data));

            // The adapter's states replace the field so edits made since OnCreateView are what get
            // saved.
            if (mAdapter != null) mViewStates = mAdapter.ViewStates;
            outState.PutString("mProdData", mProdData.Serialize());
            outState.PutString("ViewStates", mViewStates.Serialize());

        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The controller is needed before the saved data can be restored, because
            // RestoreInstance turns the saved string back into data.
            mController = GetController();

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                // A restored fragment always starts idle; any load that was running belongs to the
                // old instance.
                IsLoading = false;
                mBatchDay = savedInstanceState.GetInt("mBatchDay");
                Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
                mProdData = savedInstanceState.GetString("mProdData").Deserialize<ProductionData>();
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mBatchDay = Arguments.GetInt("mBatchDay");
                mProdData = Arguments.GetString("mProdData").Deserialize<ProductionData>();

                // A fresh empty container is set so that GetAdapter and UpdateUiData have non-null
                // data before the real data loads.
                Data = new EggCountData<TData>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var v = inflater.Inflate(Resource.Layout.fragment_production_dailyinput, null);
            mProgressBar = v.FindViewById<MILEZOProgressBar>(Resource.Id.production_dailyinput_progressbar);
            mRecyclerView = v.FindViewById<RecyclerView>(Resource.Id.production_dailyinput_recyclerview);

            // Subclasses build the adapter over Data, so this depends on OnCreate having already
            // set it.
            Adapter = mAdapter = GetAdapter();
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            return v;
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            mListener = context as IDailyInputSaveable;
        }

        public override void OnDetach()
        {
            base.OnDetach();
            mListener = null;
        }

        public override async void OnResume()
        {
            base.OnResume();
            // These subscriptions are undone in OnPause, which keeps handlers from being attached
            // twice across repeated resumes.
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                // The load is asynchronous; OnPause cancels it through CancelAllRequests, and that
                // cancelled result is ignored by HandleGetData.
                var resultState = await mController.GetAddData(mProdData, mBatchDay);
                HandleGetData(resultState);

                // Marked done after handling either result, so an error is not retried on the next
                // resume; a cancelled load is.
                mIsFirstLoad = resultState.IsCancelled;
                IsLoading = false;
            }

            // These calls repeat any data or loading change that was skipped while the fragment
            // was not resumed, such as the Data set in OnCreate.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();
            if (mSnackbar != null)
            {
                mSnackbar.Dismiss();
                mSnackbar = null;
            }
            // Cancels pending loads and saves so their results do not arrive after the screen
            // stops.
            mController.CancelAllRequests();
            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;
        }

        protected virtual void HandleAfterPropertyChanged(IObjProperty property)
        {
            // The controller recalculates the data from the changed property's id; the whole list
            // is then redrawn because any row may have changed.
            var changeds = mController.HandleOnPropertyChanged(property.Metadata.Id, Data);
            mAdapter.NotifyDataSetChanged();
        }

        public virtual async void SetData()
        {
            // Ignoring calls during a load or save keeps a second tap from submitting twice.
            if (IsLoading)
            {
                return;
            }
            // Only the first field with an error is reported; nothing is sent until every stored
            // edit state is clear.
            var firstError = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
            if (firstError != null)
            {
                CreateAndShowAlert(Strings.App_Error_Title, firstError.Message, Strings.App_OK);
                return;
            }

            IsLoading = true;

            var resultState = await mController.CreateData(Data.ModelData, mProdData, mBatchDay);
            HandleSetData(resultState);
            IsLoading = false;
        }

        void HandleGetData(MilezoEventArgs<EggCountData<TData>> e)
        {
            // Results other than success or error, such as a cancelled load, leave the screen as
            // it is.
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    Data = e.Data;
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        protected void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    // Activity is null once the fragment has been detached, for example when the
                    // save finishes after the user has left the screen.
                    if (Activity != null)
                    {
                        Activity.Finish();
                        ShowSuccess(ProductionsStrings.DailyInput_InputSaved);
                    }
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        void UpdateMaxReach(bool visible)
        {
            if (visible)
            {
                // Without a suitable parent for the snackbar, nothing is shown and any existing
                // banner is left in place.
                if (UIHelper.FindSuitableParent(View) == null)
                {
                    return;
                }

                var txt = string.Format(ProductionsStrings.DailyInput_TodayMaxReach);
                // An indefinite duration keeps the banner up until this method is called with
                // false or OnPause dismisses it.
                mSnackbar = Snackbar.Make(View, txt, Snackbar.LengthIndefinite);
                var tv = mSnackbar.View.FindViewById(Resource.Id.snackbar_text) as Android.Widget.TextView;
                if (tv != null)
                {
                    tv.Gravity = GravityFlags.CenterVertical;
                    tv.SetTextColor(new Color(ContextCompat.GetColor(Context, Resource.Color.textview_white_normal)));
                }
                mSnackbar.Show();
            }
            else if (mSnackbar != null)
            {
                mSnackbar.Dismiss();
                mSnackbar = null;
            }
        }
    }
}
