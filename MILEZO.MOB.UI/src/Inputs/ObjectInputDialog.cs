/*
 * Base dialog for choosing one object from a list that a selection controller loads. A subclass
 * must set mController before the dialog resumes, and it can override ShowDetailScreen for the
 * add-new row. Arguments or saved state give the position, selected id, resource id and scroll
 * offsets. On every resume the dialog reattaches its handlers and then loads the list
 * asynchronously, showing a progress bar meanwhile. Tapping a row reports that object's id at once
 * and dismisses the dialog. The positive button reports the current SelectedId, and the negative
 * button reports only the position.
 */
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;

using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;

using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.UI.Inputs
{
    public abstract class ObjectInputDialog : BaseDialogFragment
    {
        private IObjectInputDialogListener mListener;
        private Widget.TextView mTitleTextView;
        private ImageView mTitleImage;
        private RecyclerView mRecyclerView;
        private Widget.Button mButton1;
        private Widget.Button mButton2;
        private MILEZOProgressBar mProgressBar;

        protected IObjectSelectionController mController;
        private ObjectInputAdapter mAdapter;

        protected string mResourceId;

        protected static readonly string PARAMS_POSITION = "Position";

        protected static readonly string PARAMS_SELECTED_ID = "SelectedId";

        protected static readonly string PARAMS_RESOURCE_ID = "ResourceId";

        protected int Position { get; set; }
        private bool mIsLoading;
        /// <summary>
        /// Only a real change updates the progress bar, so setting the same value again does no UI
        /// work.
        /// </summary>
        public bool IsLoading
        {
            get => mIsLoading;
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiIsLoading();
                }
            }
        }
        private List<ObjectSelectionRefObjData> mObjects;
        /// <summary>
        /// The setter compares by reference, so assigning the same list instance refreshes nothing.
        /// A new list refreshes the adapter rows and then the highlighted selection, because the
        /// index of the selected id depends on the rows.
        /// </summary>
        public List<ObjectSelectionRefObjData> Objects
        {
            get => mObjects;
            protected set
            {
                if (mObjects != value)
                {
                    mObjects = value;
                    UpdateUiDatas();
                    UpdateUiSelectedId();
                }
            }
        }
        private string mSelectedId;
        public string SelectedId
        {
            get => mSelectedId;
            protected set
            {
                if (mSelectedId != value)
                {
                    mSelectedId = value;
                    UpdateUiSelectedId();
                }
            }
        }

        /// <summary>
        /// The UpdateUi methods post to the UI thread and do nothing unless the fragment is
        /// resumed. Calls made earlier, such as the SelectedId assignment in OnCreate, take effect
        /// when OnResume calls them again.
        /// </summary>
        protected void UpdateUiTitleText()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mTitleTextView.Text = GetTitle(Activity);
                }
            });
        }

        protected virtual void UpdateUiTitleImageResource()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mTitleImageResource != -1)
                    {
                        mTitleImage.Visibility = ViewStates.Visible;
                        mTitleImage.SetImageResource(mTitleImageResource);
                    }
                    else
                    {
                        mTitleImage.Visibility = ViewStates.Gone;
                    }
                }
            });
        }
        protected virtual void UpdateUiIsLoading()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mProgressBar.Visibility = mIsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }
        /// <summary>
        /// Copies Objects into the adapter's own list in order, so an adapter position is also an
        /// index into mObjects.
        /// </summary>
        private void UpdateUiDatas()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mAdapter.Datas.Clear();
                    mAdapter.Datas.AddRange(Objects);
                    mAdapter.NotifyDataSetChanged();
                }
            });
        }

        /// <summary>
        /// The selected index is -1 when the list is missing or no object has SelectedId. That
        /// index goes both to the adapter and to the scroll request.
        /// </summary>
        private void UpdateUiSelectedId()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    int selectedPosition = -1;
                    if (mObjects != null)
                    {
                        selectedPosition = mObjects.FindIndex(obj => obj.Id == SelectedId);
                    }
                    if (mAdapter != null)
                    {
                        mAdapter.Value = selectedPosition;
                    }
                    if (mRecyclerView != null)
                    {
                        mRecyclerView.ScrollToPosition(selectedPosition);
                    }
                }
            });
        }

        public static Bundle CreateArgument(
            string selectedId,
            string resourceId,
            int position,
            string titleText,
            string positiveButtonText,
            string negativeButtonText)
        {
            return AppendArgument(
                new Bundle(),
                selectedId,
                resourceId,
                position,
                titleText,
                positiveButtonText,
                negativeButtonText);
        }

        /// <summary>
        /// Writes the three dialog-specific keys. The title and button texts go to the base-class
        /// overload with a null last argument. A subclass can add its own keys to the same bundle.
        /// </summary>
        public static Bundle AppendArgument(
            Bundle bundle,
            string selectedId,
            string resourceId,
            int position,
            string titleText,
            string positiveButtonText,
            string negativeButtonText)
        {

            bundle.PutInt(PARAMS_POSITION, position);
            bundle.PutString(PARAMS_SELECTED_ID, selectedId);
            bundle.PutString(PARAMS_RESOURCE_ID, resourceId);
            return AppendArgument(
                bundle,
                titleText,
                positiveButtonText,
                negativeButtonText,
                null);
        }

        /// <summary>
        /// Scroll offsets are read from the list when it exists. Otherwise the last known values
        /// are written, which start at -1.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutInt(PARAMS_POSITION, Position);
            outState.PutString(PARAMS_SELECTED_ID, SelectedId);
            outState.PutString(PARAMS_RESOURCE_ID, mResourceId);
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
        }

        /// <summary>
        /// The dialog's target fragment must implement IObjectInputDialogListener. mObjects is
        /// created before SelectedId is assigned, so the selection refresh never meets a null list.
        /// Scroll offsets are restored only from saved state.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            mListener = (IObjectInputDialogListener)TargetFragment;
            mObjects = new List<ObjectSelectionRefObjData>();
            if (savedInstanceState != null)
            {
                Position = savedInstanceState.GetInt(PARAMS_POSITION);
                SelectedId = savedInstanceState.GetString(PARAMS_SELECTED_ID);
                mResourceId = savedInstanceState.GetString(PARAMS_RESOURCE_ID);
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
            }
            else
            {
                Position = Arguments.GetInt(PARAMS_POSITION);
                SelectedId = Arguments.GetString(PARAMS_SELECTED_ID);
                mResourceId = Arguments.GetString(PARAMS_RESOURCE_ID);
            }
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Android.Support.V7.App.AlertDialog.Builder builder = new Android.Support.V7.App.AlertDialog.Builder(Activity);

            View root = LayoutInflater.FromContext(Activity).Inflate(Resource.Layout.inputdialog_object, null, false);

            mTitleImage = root.FindViewById<ImageView>(Resource.Id.ObjectInputDialog_Icon);
            mTitleTextView = root.FindViewById<Widget.TextView>(Resource.Id.ObjectInputDialog_Title);
            mRecyclerView = root.FindViewById<RecyclerView>(Resource.Id.ObjectInputDialog_InputPanel_RecyclerView);
            mProgressBar = root.FindViewById<MILEZOProgressBar>(Resource.Id.ObjectInputDialog_ProgressBar);
            mButton1 = root.FindViewById<Widget.Button>(Resource.Id.ObjectInputDialog_Button1);
            mButton2 = root.FindViewById<Widget.Button>(Resource.Id.ObjectInputDialog_Button2);

            if (mPositiveButtonText != null || mPositiveButtonTextResId != -1)
            {
                mButton1.Text = GetPositiveText(Activity);
                mButton1.Visibility = ViewStates.Visible;
            }
            else
            {
                mButton1.Visibility = ViewStates.Gone;
            }

            if (mNegativeButtonText != null || mNegativeButtonTextResId != -1)
            {
                mButton2.Text = GetNegativeText(Activity);
                mButton2.Visibility = ViewStates.Visible;
            }
            else
            {
                mButton2.Visibility = ViewStates.Gone;
            }

            // The adapter is built over mObjects, and the restored scroll offsets are then applied
            // to the list's children.
            mAdapter = new ObjectInputAdapter(mObjects);
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayout.Vertical, false));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            builder.SetView(root);
            return builder.Create();
        }

        /// <summary>
        /// Requires mController to be set. Each resume reloads the data. Because the method is
        /// async void, IsLoading is cleared only after HandleGetData has applied the result.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();
            UpdateUiTitleText();
            UpdateUiTitleImageResource();
            UpdateUiIsLoading();
            UpdateUiDatas();
            UpdateUiSelectedId();

            mAdapter.IsAllowAddNew = mController.CanCreate;
            mAdapter.ItemRowClicked += Adapter_ItemClicked;
            mAdapter.AddNewClicked += AddNew_Click;
            mButton1.Click += Button1_Click;
            mButton2.Click += Button2_Click;

            IsLoading = true;
            var e = await mController.GetObjSelectionRefObjData();
            HandleGetData(e);
            IsLoading = false;
        }

        private int mScrollX = -1;
        private int mScrollY = -1;
        public override void OnPause()
        {
            base.OnPause();
            mAdapter.ItemRowClicked -= Adapter_ItemClicked;
            mAdapter.AddNewClicked -= AddNew_Click;
            mButton1.Click -= Button1_Click;
            mButton2.Click -= Button2_Click;

        }

        /// <summary>
        /// The row position indexes mObjects, which matches the adapter order set in UpdateUiDatas.
        /// The choice is reported at once without the positive button.
        /// </summary>
        private void Adapter_ItemClicked(int position)
        {
            var data = mObjects[position];
            SelectedId = data.Id;
            mListener.ObjectInputDialogPositiveClick(Position, SelectedId);
            Dismiss();
        }

        private void AddNew_Click(object sender, System.EventArgs e)
        {
            ShowDetailScreen();
        }

        public virtual void ShowDetailScreen() { }

        private void Button1_Click(object sender, System.EventArgs e)
        {
            mListener.ObjectInputDialogPositiveClick(Position, SelectedId);
            Dismiss();
        }

        private void Button2_Click(object sender, System.EventArgs e)
        {
            mListener.ObjectInputDialogNegativeClick(Position);
            Dismiss();
        }
        /// <summary>
        /// A success replaces Objects, which refreshes the rows and the selection. An error shows
        /// an alert only when the parent fragment is a BaseFragment, and the current list is kept.
        /// Other states are ignored.
        /// </summary>
        private void HandleGetData(MilezoEventArgs<List<ObjectSelectionRefObjData>> e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    Objects = e.Data;
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    var parent = ParentFragment as BaseFragment;
                    if (parent != null)
                    {
                        parent.CreateAndShowAlert(
                            Core.Resources.Strings.App_Error_Title,
                            e.ErrData.Message,
                            Core.Resources.Strings.App_OK);
                    }
                    break;
            }
        }
    }
}
