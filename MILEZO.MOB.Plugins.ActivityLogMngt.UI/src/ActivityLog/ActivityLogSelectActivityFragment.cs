/*
 * Shows the activities available for one category and reports the chosen one to the hosting
 * activity. The category arrives as an int argument from NewInstance, and the list is fetched from
 * a controller on every resume. The resulting dictionary flows through Data into the adapter,
 * where keys identify the activity and values are the row text. The IsLoading and Data setters
 * push UI changes onto the UI thread but apply them only while resumed, so values set in OnCreate
 * reach the screen through the adapter built in OnCreateView. Scroll offsets, category, loading
 * flag and data are saved and restored across recreation.
 */
using Android.Widget;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.ResourcesData.ActivityLogs.Controllers;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;
using MILEZO.Shared.Plugins.Main.Farm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.ActivityLog
{
  internal class ActivityLogSelectActivityFragment : ActionBarFragment
  {
    RecyclerView mRecyclerView;
    MILEZOProgressBar mProgressBar;

    IActivityLogSelectActivityListener mListener;

    ActivityCategoryType mCategoryType;
    ActivityLogSelectActivityController mController;
    ActivityLogSelectActivityAdapter mAdapter;

    bool mIsLoading;
    Dictionary<string, string> mData;

    /// <summary>
    /// -1 marks offsets that have not been measured yet; OnCreateView applies whatever value is
    /// held.
    /// </summary>
    int mScrollX = -1;
    int mScrollY = -1;

    public override string ActionBarTitle
    {
      get
      {
        // A category outside the three handled cases leaves the name empty, and the formatted
        // title is still produced, with an empty slot.
        var title = string.Empty;

        switch (this.mCategoryType)
        {
          case ActivityCategoryType.Farm:
            title = ActivityLogMngtPropertyStrings.CategoryTypePropertyName_Farm;
            break;
          case ActivityCategoryType.Location:
            title = ActivityLogMngtPropertyStrings.CategoryTypePropertyName_Location;
            break;
          case ActivityCategoryType.Silo:
            title = ActivityLogMngtPropertyStrings.CategoryTypePropertyName_Silo;
            break;
        }

        return string.Format(ActivityLogMngtStrings.ActivityLogSelectActivity_Title, title);
      }
    }

    public bool IsLoading
    {
      get { return this.mIsLoading; }
      set
      {
        // Only a real change triggers a UI update, so setting the same value twice does nothing.
        if (this.mIsLoading != value)
        {
          this.mIsLoading = value;
          this.UpdateUiIsLoading();
        }
      }
    }

    public Dictionary<string, string> Data
    {
      get { return this.mData; }
      set
      {
        if (this.mData != value)
        {
          this.mData = value;
          this.UpdateUiData();
        }
      }
    }

    void UpdateUiIsLoading()
    {
      this.RunOnUiThread(() =>
      {
        // Before resume the progress bar may not be inflated yet; skipping here loses nothing,
        // because OnResume sets the flag again and calls this afterwards.
        if (IsResumed)
        {
          this.mProgressBar.Visibility = this.IsLoading ? ViewStates.Visible : ViewStates.Gone;
        }
      });
    }

    void UpdateUiData()
    {
      this.RunOnUiThread(() =>
      {
        // The adapter is likewise updated only while resumed; OnCreateView seeds a new adapter
        // with mData directly.
        if (this.IsResumed && this.mAdapter != null)
        {
          this.mAdapter.Datas = this.mData;
        }
      });
    }

    public static ActivityLogSelectActivityFragment NewInstance(int categoryType)
    {
      var fragment = new ActivityLogSelectActivityFragment();
      var args = new Bundle();
      // nameof yields the key "mCategoryType", the same key OnCreate reads back from Arguments.
      args.PutInt(nameof(mCategoryType), categoryType);
      fragment.Arguments = args;
      return fragment;
    }

    public override void OnSaveInstanceState(Bundle outState)
    {
      base.OnSaveInstanceState(outState);

      // Without a view, the last known offsets are saved again, so values restored earlier survive
      // repeated recreation.
      if (this.mRecyclerView != null)
      {
        this.mScrollX = this.mRecyclerView.ComputeHorizontalScrollOffset();
        this.mScrollY = this.mRecyclerView.ComputeVerticalScrollOffset();
      }
      outState.PutInt(nameof(this.mScrollX), this.mScrollX);
      outState.PutInt(nameof(this.mScrollY), this.mScrollY);
      outState.PutInt(nameof(this.mCategoryType), (int)this.mCategoryType);
      outState.PutBoolean(nameof(this.IsLoading), this.IsLoading);
      // Data is stored as the string from Serialize and turned back into a dictionary with
      // Deserialize in OnCreate.
      outState.PutString(nameof(this.Data), this.Data.Serialize());
    }

    public override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);

      this.mController = AppState.Instance.Container.GetInstance<ActivityLogSelectActivityController>();
      if (savedInstanceState != null)
      {
        this.mScrollX = savedInstanceState.GetInt(nameof(this.mScrollX));
        this.mScrollY = savedInstanceState.GetInt(nameof(this.mScrollY));
        this.mCategoryType = (ActivityCategoryType)savedInstanceState.GetInt(nameof(this.mCategoryType));
        // These setters run before a view exists, so only the fields change here; the guarded UI
        // updates do nothing yet.
        this.IsLoading = savedInstanceState.GetBoolean(nameof(this.IsLoading));
        this.Data = savedInstanceState.GetString(nameof(this.Data)).Deserialize<Dictionary<string, string>>();
      }
      else
      {
        this.Data = new Dictionary<string, string>();
        // A fresh instance starts with an empty list and takes its category from the arguments.
        this.mCategoryType = (ActivityCategoryType)Arguments.GetInt(nameof(this.mCategoryType));
      }
    }

    public override void OnDestroy()
    {
      base.OnDestroy();
    }

    public override void OnAttach(Android.Content.Context context)
    {
      base.OnAttach(context);
      // A host that does not implement the listener leaves this null, and row taps are then
      // ignored.
      this.mListener = context as IActivityLogSelectActivityListener;
    }

    public override void OnDetach()
    {
      base.OnDetach();
      this.mListener = null;
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
      var view = inflater.Inflate(Resource.Layout.fragment_activitylogselectactivity, null);

      this.mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.activitylogselectactivity_recyclerview);
      this.mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.activitylogselectactivity_progressbar);
      this.mAdapter = new ActivityLogSelectActivityAdapter(this.mData);
      this.mRecyclerView.SetAdapter(this.mAdapter);
      this.mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
      // Re-applies the offsets saved by OnSaveInstanceState, or -1 on a fresh instance.
      this.mRecyclerView.OffsetChildrenHorizontal(this.mScrollX);
      this.mRecyclerView.OffsetChildrenVertical(this.mScrollY);
      this.mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

      return view;
    }

    public override void OnDestroyView()
    {
      base.OnDestroyView();
    }

    public override async void OnResume()
    {
      base.OnResume();
      // The handler is subscribed here and removed in OnPause, so each resumed period has exactly
      // one handler attached.
      this.mAdapter.ItemRowClicked += this.HandleOnRowClicked;
      this.IsLoading = true;
      // The fetch restarts on every resume, and OnPause cancels any pending controller requests.
      var resultGetData = await this.mController.GetData(this.mCategoryType);
      this.HandleGetData(resultGetData);
      this.IsLoading = false;
      // These explicit calls also cover the case where Data was left unchanged, for example after
      // an error, and its setter therefore did not refresh the adapter.
      this.UpdateUiIsLoading();
      this.UpdateUiData();
    }

    public override void OnPause()
    {
      base.OnPause();
      this.mController.CancelAllRequests();
      this.mAdapter.ItemRowClicked -= this.HandleOnRowClicked;
    }

    void HandleOnRowClicked(int position)
    {
      // Position maps to a key in the same enumeration order the adapter used for display; that
      // key is forwarded as the resource id the host uses to find the plugin entry.
      var selectedKey = this.Data.ElementAt(position).Key;
      // The related id comes from the controller for the current category, not from the tapped
      // row.
      var relatedId = this.mController.GetActivityRelatedId(this.mCategoryType);
      if (this.mListener != null)
      {
        this.mListener.ActivityLogSelectedActivity(this.mCategoryType, selectedKey, relatedId);
      }
    }

    void HandleGetData(MilezoEventArgs<Dictionary<string, string>> e)
    {
      // Only Success replaces the list. NoNetwork and unknown states keep the current data, and
      // Error shows an alert with the error message.
      switch (e.State)
      {
        default:
          break;
        case global::MOB.Common.Data.ResultState.Success:
          this.Data = e.Data;
          break;
        case global::MOB.Common.Data.ResultState.NoNetwork:
          break;
        case global::MOB.Common.Data.ResultState.Error:
          this.CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK, null, null, null, null, null, null);
          break;
      }
    }

    #region IActivityLogSelectActivityListener

    /// <summary>
    /// The hosting activity implements this interface and receives the category, the chosen key and
    /// the related id.
    /// </summary>
    internal interface IActivityLogSelectActivityListener
    {
      void ActivityLogSelectedActivity(ActivityCategoryType type, string resourceId, string relatedId);
    }

    #endregion
  }
}
