/*
 * Lists activity categories and reports the tapped one to the hosting activity, which then opens
 * the activity list for that category. It follows the same pattern as the activity-selection
 * fragment: data comes from a controller on each resume, the setters update the UI only while
 * resumed, and state is saved to the bundle across recreation. Here the keys are
 * ActivityCategoryType values, and the title is taken from the controller once in OnCreate.
 */
using Android.Widget;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.ResourcesData.ActivityLogs.Controllers;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;
using MILEZO.Shared.Plugins.Main.Farm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.ActivityLog
{
  internal class ActivityLogSelectCategoryFragment : ActionBarFragment
  {
    RecyclerView mRecyclerView;
    MILEZOProgressBar mProgressBar;
    IActivityLogSelectCategoryListener mListener;
    ActivityLogSelectCategoryController mController;
    ActivityLogSelectCategoryAdapter mAdapter;
    bool mIsLoading;
    /// <summary>
    /// Maps each category to its display text; row positions follow this dictionary's enumeration
    /// order.
    /// </summary>
    Dictionary<ActivityCategoryType, string> mData;
    /// <summary>
    /// Stays -1 until the offsets are measured in OnSaveInstanceState.
    /// </summary>
    int mScrollX = -1;
    int mScrollY = -1;

    public bool IsLoading
    {
      get { return this.mIsLoading; }
      set
      {
        if (this.mIsLoading != value)
        {
          this.mIsLoading = value;
          this.UpdateUiIsLoading();
        }
      }
    }

    public Dictionary<ActivityCategoryType, string> Data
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
        if (IsResumed)
        {
          // Skipped before resume, when the bar may not be inflated yet; OnResume applies the flag
          // again after loading.
          this.mProgressBar.Visibility = this.IsLoading ? ViewStates.Visible : ViewStates.Gone;
        }
      });
    }

    void UpdateUiData()
    {
      this.RunOnUiThread(() =>
      {
        if (this.IsResumed && this.mAdapter != null)
        {
          // The guard covers the adapter not existing before OnCreateView, which seeds it with
          // mData itself.
          this.mAdapter.Datas = this.mData;
        }
      });
    }

    public static ActivityLogSelectCategoryFragment NewInstance()
    {
      var fragment = new ActivityLogSelectCategoryFragment();
      var args = new Bundle();
      // The arguments are empty because the category list needs no input.
      fragment.Arguments = args;
      return fragment;
    }

    public override void OnSaveInstanceState(Bundle outState)
    {
      base.OnSaveInstanceState(outState);

      // Offsets are measured only while the list exists; otherwise the previous values are saved
      // again.
      if (this.mRecyclerView != null)
      {
        this.mScrollX = this.mRecyclerView.ComputeHorizontalScrollOffset();
        this.mScrollY = this.mRecyclerView.ComputeVerticalScrollOffset();
      }
      outState.PutInt(nameof(this.mScrollX), this.mScrollX);
      outState.PutInt(nameof(this.mScrollY), this.mScrollY);
      outState.PutBoolean(nameof(this.IsLoading), this.IsLoading);
      // The loading flag is saved, but OnResume starts a new fetch regardless.
      outState.PutString(nameof(this.Data), this.Data.Serialize());
    }

    public override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);

      this.mController = AppState.Instance.Container.GetInstance<ActivityLogSelectCategoryController>();
      // The title is read from the controller on each creation, so it is not part of the saved
      // state.
      this.ActionBarTitle = this.mController.Title;
      if (savedInstanceState != null)
      {
        this.mScrollX = savedInstanceState.GetInt(nameof(this.mScrollX));
        this.mScrollY = savedInstanceState.GetInt(nameof(this.mScrollY));
        this.IsLoading = savedInstanceState.GetBoolean(nameof(this.IsLoading));
        // Restoring before the view exists only sets the fields; the adapter picks up mData in
        // OnCreateView.
        this.Data = savedInstanceState.GetString(nameof(this.Data)).Deserialize<Dictionary<ActivityCategoryType, string>>();
      }
      else
      {
        this.Data = new Dictionary<ActivityCategoryType, string>();
      }
    }

    public override void OnDestroy()
    {
      base.OnDestroy();
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
      var view = inflater.Inflate(Resource.Layout.fragment_activitylogselectcategory, null);

      this.mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.activitylogselectcategory_recyclerview);
      this.mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.activitylogselectcategory_progressbar);
      this.mAdapter = new ActivityLogSelectCategoryAdapter(this.mData);
      this.mRecyclerView.SetAdapter(this.mAdapter);
      this.mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
      this.mRecyclerView.OffsetChildrenHorizontal(this.mScrollX);
      this.mRecyclerView.OffsetChildrenVertical(this.mScrollY);
      this.mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

      return view;
    }

    public override void OnDestroyView()
    {
      base.OnDestroyView();
    }

    public override void OnAttach(Android.Content.Context context)
    {
      base.OnAttach(context);
      // This is null when the host lacks the interface, and taps are then ignored.
      this.mListener = context as IActivityLogSelectCategoryListener;
    }

    public override void OnDetach()
    {
      base.OnDetach();
      this.mListener = null;
    }

    public override async void OnResume()
    {
      base.OnResume();
      // Paired with the removal in OnPause, so the handler is attached once per resumed period.
      this.mAdapter.ItemRowClicked += this.HandleOnRowClicked;
      this.IsLoading = true;
      // The fetch runs on every resume, and leaving the screen cancels outstanding requests
      // through OnPause.
      var resultGetData = await this.mController.GetData();
      this.HandleGetData(resultGetData);
      this.IsLoading = false;
      // These calls also refresh the screen when the setters saw no change, for example when a
      // failed load left Data as it was.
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
      // Uses the same ordering as the adapter's binding; with entries Farm then Silo, position 1
      // reports Silo.
      var selectedKey = this.Data.ElementAt(position).Key;
      if (this.mListener != null)
      {
        this.mListener.ActivityLogSelectedCategory(selectedKey);
      }
    }

    void HandleGetData(MilezoEventArgs<Dictionary<ActivityCategoryType, string>> e)
    {
      // Success replaces the list, NoNetwork and other states keep it, and Error shows the error
      // message in an alert.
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

    #region IActivityLogSelectCategoryListener

    /// <summary>
    /// The hosting activity implements this interface to open the activity-selection step for the
    /// chosen category.
    /// </summary>
    internal interface IActivityLogSelectCategoryListener
    {
      void ActivityLogSelectedCategory(ActivityCategoryType type);
    }

    #endregion
  }
}
