/*
 * A dialog fragment that lets the user pick one or several entries from a set of integer-keyed
 * labels and reports the choice to its target fragment. The labels and values travel in the
 * fragment's arguments, are passed to the controller on each resume, and the resulting
 * EnumInputData drives the adapter's text, selection and single-or-multiple mode through property
 * setters that refresh the UI. Row clicks update the selected indexes, which the controller turns
 * into one Value. In single mode a click confirms at once; in combinable mode the first button
 * confirms. State and scroll offsets survive recreation through the saved-instance bundle.
 */
using System;
using Android.App;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core.Inputs;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.UI.Inputs
{
    public class EnumInputDialog : BaseDialogFragment
    {
        /// <summary>
        /// Bundle keys; the same keys are used for the creation arguments and for the saved state,
        /// so OnCreate reads the same names from either source.
        /// </summary>
        protected static readonly string PARAMS_POSITION = "Position";
        protected static readonly string PARAMS_ENUM_DISPLAYS = "EnumDisplays";
        protected static readonly string PARAMS_ENUM_VALUES = "EnumValues";
        protected static readonly string PARAMS_OLD_VALUE = "OldValue";
        protected static readonly string PARAMS_VALUE = "Value";

        /// <summary>
        /// Taken from TargetFragment in OnCreate, so the fragment that shows this dialog must
        /// implement IEnumInputDialogListener, or the explicit cast throws.
        /// </summary>
        private IEnumInputDialogListener mListener;
        private MILEZO.MOB.UI.Widget.TextView mTitleTextView;
        private ImageView mTitleImage;
        private RecyclerView mRecyclerView;
        private MILEZO.MOB.UI.Widget.Button mButton1;
        private MILEZO.MOB.UI.Widget.Button mButton2;
        private MILEZOProgressBar mProgressBar;
        /// <summary>
        /// Resolved from the app's container in OnCreate; it is needed before Datas is first
        /// assigned, because the Datas setter calls ToSelectedIndexes on it.
        /// </summary>
        private EnumInputController mController;
        private EnumInputAdapter mAdapter;
        /// <summary>
        /// 保存水平的滚动条位置
        /// </summary>
        private int mScrollX = -1;
        /// <summary>
        /// 保存垂直的滚动条位置
        /// </summary>
        private int mScrollY = -1;
        /// <summary>
        /// 初始化数据
        /// </summary>
        private string[] mEnumDisplays;
        /// <summary>
        /// Kept index-aligned with mEnumDisplays, so entry i of each array describes the same item.
        /// </summary>
        private int[] mEnumValues;
        private bool mIsLoading;
        private EnumInputData mDatas;
        private List<string> mDisplayedText;
        private List<int> mSelectedIndexes;
        /// <summary>
        /// -1 stands for no value; NewInstance stores a null value this way.
        /// </summary>
        private int mValue = -1;

        protected int Position { get; set; }

        /// <summary>
        /// The setter refreshes the progress bar only when the flag actually changes.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return mIsLoading;
            }
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiIsLoading();
                }
            }
        }

        public int Value
        {
            get
            {
                return mValue;
            }
            private set
            {
                if (mValue != value)
                {
                    mValue = value;
                }
            }
        }

        /// <summary>
        /// The setter compares references, so only a new EnumInputData instance rebuilds the
        /// displayed text and selection.
        /// </summary>
        EnumInputData Datas
        {
            get
            {
                return mDatas;
            }
            set
            {
                if (mDatas != value)
                {
                    mDatas = value;
                    UpdateUiDatas();
                }
            }
        }

        List<string> DisplayedText
        {
            get
            {
                return mDisplayedText;
            }
            set
            {
                if (mDisplayedText != value)
                {
                    mDisplayedText = value;
                    UpdateUiDisplayedText();
                }
            }
        }

        /// <summary>
        /// List comparison here is by reference, so changing the current list in place never
        /// reaches the adapter; a new list must be assigned.
        /// </summary>
        List<int> SelectedIndexes
        {
            get
            {
                return mSelectedIndexes;
            }
            set
            {
                if (mSelectedIndexes != value)
                {
                    mSelectedIndexes = value;
                    UpdateUiSelectedIndexes();
                }
            }
        }

        /// <summary>
        /// Like the other UpdateUi methods, this runs on the UI thread and touches views only while
        /// resumed, because the views exist only after OnCreateDialog and the state is reapplied in
        /// OnResume.
        /// </summary>
        protected void UpdateUiTitleText()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    this.mTitleTextView.Text = this.GetTitle(this.Activity);
                }
            });
        }

        protected void UpdateUiTitleImageResource()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mTitleImageResource != -1)
                    {
                        this.mTitleImage.Visibility = ViewStates.Visible;
                        this.mTitleImage.SetImageResource(mTitleImageResource);
                    }
                    else
                    {
                        this.mTitleImage.Visibility = ViewStates.Gone;
                    }
                }
            });
        }

        /// <summary>
        /// The progress bar is shown while loading and removed from layout otherwise.
        /// </summary>
        protected virtual void UpdateUiIsLoading()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    this.mProgressBar.Visibility = this.mIsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        /// <summary>
        /// The derived lists are rebuilt even when the fragment is not resumed, so they are ready
        /// for the adapter when OnResume pushes them.
        /// </summary>
        void UpdateUiDatas()
        {
            RunOnUiThread(() =>
            {
                if (Datas != null)
                {
                    DisplayedText = Datas.Datas.Select(d => d.Display).ToList();
                    // Uses mValue, which is why OnCreate restores Value before Datas.
                    SelectedIndexes = mController.ToSelectedIndexes(Datas, mValue);
                    if (IsResumed)
                    {
                        if (mAdapter != null)
                        {
                            mAdapter.Multiple = mDatas.Combinable;
                        }
                        // This overrides the text-based visibility chosen in OnCreateDialog: the
                        // first button appears only for combinable data, where it is the only way
                        // to confirm.
                        this.mButton1.Visibility = Datas.Combinable ? ViewStates.Visible : ViewStates.Gone;
                    }
                }
                else
                {
                    // With no data the list is cleared and single selection is used.
                    DisplayedText = new List<string>();
                    SelectedIndexes = new List<int>();
                    mAdapter.Multiple = false;
                }
            });
        }

        /// <summary>
        /// Hands the labels to the adapter once it exists; OnResume calls this again after the
        /// adapter has been created.
        /// </summary>
        void UpdateUiDisplayedText()
        {
            RunOnUiThread(() =>
            {
                if (mAdapter != null)
                {
                    mAdapter.Datas = mDisplayedText;
                }
            });
        }

        void UpdateUiSelectedIndexes()
        {
            RunOnUiThread(() =>
            {
                if (mAdapter != null)
                {
                    mAdapter.Value = mSelectedIndexes;
                }
            });
        }

        /// <summary>
        /// 新建一个EnumInputDialog, 不传输Datas, Datas将由OnCreate从Bundle中获取
        /// </summary>
        public static EnumInputDialog NewInstance(int? value, Dictionary<int, string> enums, int position, string titleText, string positiveButtonText, string negativeButtonText)
        {
            // The labels and keys are split into two parallel arrays because the bundle cannot
            // hold a dictionary.
            EnumInputDialog fragment = new EnumInputDialog();
            Bundle bundle = new Bundle();
            bundle.PutInt(PARAMS_POSITION, position);
            // A bundle int cannot hold null, so a missing value is stored as -1.
            bundle.PutInt(PARAMS_VALUE, value == null ? -1 : value.Value);
            // Dictionary's Values and Keys enumerate in the same order, so index i of the display
            // array matches index i of the value array.
            bundle.PutStringArray(PARAMS_ENUM_DISPLAYS, enums.Values.ToArray());
            bundle.PutIntArray(PARAMS_ENUM_VALUES, enums.Keys.ToArray());
            bundle.PutString(PARAMS_TITLE, titleText);
            bundle.PutString(PARAMS_POSITIVE_BUTTON_TEXT, positiveButtonText);
            bundle.PutString(PARAMS_NEGATIVE_BUTTON_TEXT, negativeButtonText);
            fragment.Arguments = bundle;
            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutStringArray(PARAMS_ENUM_DISPLAYS, this.mEnumDisplays);
            outState.PutIntArray(PARAMS_ENUM_VALUES, this.mEnumValues);
            outState.PutInt(PARAMS_VALUE, this.Value);
            outState.PutInt(PARAMS_POSITION, Position);
            // The loaded data and derived lists are saved too, so a recreated dialog shows the
            // last result before the controller reloads.
            outState.PutString(nameof(Datas), Datas.Serialize());
            outState.PutStringArrayList(nameof(DisplayedText), DisplayedText);
            outState.PutIntArray(nameof(SelectedIndexes), SelectedIndexes.ToArray());
            // The offsets are read from the live list when it exists; otherwise the last known
            // values, initially -1, are saved.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt(nameof(mScrollX), mScrollX);
            outState.PutInt(nameof(mScrollY), mScrollY);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // This must come before the Datas restore below, whose setter uses the controller.
            mController = AppState.Instance.Container.GetInstance<EnumInputController>();
            mListener = (IEnumInputDialogListener)TargetFragment;
            if (savedInstanceState != null)
            {
                this.mEnumDisplays = savedInstanceState.GetStringArray(PARAMS_ENUM_DISPLAYS);
                this.mEnumValues = savedInstanceState.GetIntArray(PARAMS_ENUM_VALUES);
                // Value is restored before Datas because the Datas setter derives the selected
                // indexes from the current value.
                this.Value = savedInstanceState.GetInt(PARAMS_VALUE);
                this.Position = savedInstanceState.GetInt(PARAMS_POSITION);
                this.Datas = savedInstanceState.GetString(nameof(Datas)).Deserialize<EnumInputData>();
                this.DisplayedText = savedInstanceState.GetStringArrayList(nameof(DisplayedText)).ToList();
                this.SelectedIndexes = savedInstanceState.GetIntArray(nameof(SelectedIndexes)).ToList();
                this.mScrollX = savedInstanceState.GetInt(nameof(mScrollX));
                this.mScrollY = savedInstanceState.GetInt(nameof(mScrollY));
            }
            else
            {
                // On first creation only the inputs from NewInstance are read; Datas stays null
                // until the controller returns.
                this.mEnumDisplays = Arguments.GetStringArray(PARAMS_ENUM_DISPLAYS);
                this.mEnumValues = Arguments.GetIntArray(PARAMS_ENUM_VALUES);
                this.Value = Arguments.GetInt(PARAMS_VALUE);
                this.Position = Arguments.GetInt(PARAMS_POSITION);
            }
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Android.Support.V7.App.AlertDialog.Builder builder = new Android.Support.V7.App.AlertDialog.Builder(this.Activity);

            // The view is inflated without a parent because the AlertDialog builder attaches it.
            View view = LayoutInflater.FromContext(this.Activity).Inflate(Resource.Layout.inputdialog_enum, null, false);
            this.mTitleImage = view.FindViewById<ImageView>(Resource.Id.EnumInputDialog_Icon);
            this.mTitleTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.EnumInputDialog_Title);
            this.mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.EnumInputDialog_InputPanel_RecyclerView);
            this.mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.EnumInputDialog_ProgressBar);
            this.mButton1 = view.FindViewById<MILEZO.MOB.UI.Widget.Button>(Resource.Id.EnumInputDialog_Button1);
            this.mButton2 = view.FindViewById<MILEZO.MOB.UI.Widget.Button>(Resource.Id.EnumInputDialog_Button2);

            // Each button is shown only when a text or resource id was supplied for it.
            if (mPositiveButtonText != null || mPositiveButtonTextResId != -1)
            {
                this.mButton1.Text = GetPositiveText(this.Activity);
                this.mButton1.Visibility = ViewStates.Visible;
            }
            else
            {
                this.mButton1.Visibility = ViewStates.Gone;
            }

            if (mNegativeButtonText != null || mNegativeButtonTextResId != -1)
            {
                this.mButton2.Text = GetNegativeText(this.Activity);
                this.mButton2.Visibility = ViewStates.Visible;
            }
            else
            {
                this.mButton2.Visibility = ViewStates.Gone;
            }

            // An existing adapter is reused when the dialog is recreated on the same fragment
            // instance, so its items and selection carry over.
            if (mAdapter == null)
            {
                mAdapter = new EnumInputAdapter();
            }
            this.mRecyclerView.SetAdapter(mAdapter);
            this.mRecyclerView.SetLayoutManager(new LinearLayoutManager(this.Activity, LinearLayoutManager.Vertical, false));
            // Shifts the list by the restored offsets; with the initial -1 values that is a
            // one-pixel shift on each axis.
            this.mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            this.mRecyclerView.OffsetChildrenVertical(mScrollY);
            builder.SetView(view);
            return builder.Create();
        }

        public override async void OnResume()
        {
            base.OnResume();
            // All the current state is pushed to the views first, so a recreated dialog shows the
            // saved data before the reload finishes.
            this.UpdateUiTitleText();
            this.UpdateUiTitleImageResource();
            this.UpdateUiIsLoading();
            this.UpdateUiDatas();
            this.UpdateUiDisplayedText();
            this.UpdateUiSelectedIndexes();

            // Handlers are added on each resume and removed in OnPause, so each event is handled
            // once.
            this.mAdapter.ItemCheckedChanged += Adapter_ItemCheckedChanged;
            this.mButton1.Click += Button1_Click;
            this.mButton2.Click += Button2_Click;
            // The controller's task is awaited, so the loading flag stays raised until it
            // completes.
            IsLoading = true;
            Task<MilezoEventArgs<EnumInputData>> task = this.mController.GetData(this.mEnumDisplays, mEnumValues);
            HandleGetData(await task);
            IsLoading = false;
        }

        /// <summary>
        /// Removes the handlers added in OnResume; without this, a pause and resume would subscribe
        /// them twice and confirm twice per click.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();
            this.mAdapter.ItemCheckedChanged -= Adapter_ItemCheckedChanged;
            this.mButton1.Click -= Button1_Click;
            this.mButton2.Click -= Button2_Click;
        }

        /// <summary>
        /// Builds the new selection from the adapter's check event, converts it to one value and,
        /// in single mode, confirms immediately.
        /// </summary>
        void Adapter_ItemCheckedChanged(object sender, EnumInputAdapter.EnumItemCheckChangedEventArgs e)
        {
            // The list is copied so that the SelectedIndexes setter sees a new reference and
            // refreshes the adapter.
            List<int> temp = new List<int>(this.SelectedIndexes);
            if (mAdapter.Multiple)
            {

                // In multiple mode the index is toggled: with [0, 2] selected, unchecking row 2
                // gives [0], and checking row 3 gives [0, 3].
                if (e.IsChecked)
                {
                    temp.Add(e.Position);
                }
                else
                {
                    temp.Remove(e.Position);
                }
            }
            else
            {
                // In single mode the clicked row replaces any previous choice, so clicking row 3
                // always gives [3].
                temp.Clear();
                temp.Add(e.Position);
            }
            SelectedIndexes = temp;
            // The controller folds the selected rows into the single int that is reported to the
            // listener.
            Value = mController.ToCombinedValues(Datas, this.SelectedIndexes);

            // Single selection has no confirm step: the choice goes to the listener and the dialog
            // closes on the click itself.
            if (!mAdapter.Multiple)
            {
                mListener.EnumInputDialogPositiveClick(Position, Value);
                Dismiss();
            }
        }

        /// <summary>
        /// Confirms the current Value, which in combinable mode is the combination of every checked
        /// row.
        /// </summary>
        void Button1_Click(object sender, System.EventArgs e)
        {
            mListener.EnumInputDialogPositiveClick(Position, Value);

            Dismiss();
        }

        /// <summary>
        /// Reports cancellation for this Position only; no value is passed.
        /// </summary>
        void Button2_Click(object sender, System.EventArgs e)
        {
            mListener.EnumInputDialogNegativeClick(Position);
            Dismiss();
        }

        void HandleGetData(MilezoEventArgs<EnumInputData> e)
        {
            switch (e.State)
            {
                // A Loading result leaves the current data as it is.
                case ResultState.Loading:
                    break;
                // Errors also assign e.Data, so whatever data the error carries, possibly null,
                // replaces the list; null clears it through UpdateUiDatas.
                case ResultState.Success:
                case ResultState.Error:
                    Datas = e.Data;
                    break;
            }
        }
    }
}
