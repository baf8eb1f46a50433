/*
 * Shows a two-page dialog for picking a date and then a time, and reports the result as a single
 * tick count to a target fragment. NewInstance packs the start value into the fragment arguments,
 * and OnCreate reads it back, preferring saved state. OnCreateDialog inflates the views and
 * Initialize fills the pickers. OnResume then styles the calendar and wires the buttons, and
 * OnPause unwires them. OnDateChanged and UpdateTimeValue keep Value equal to the date ticks plus
 * the time-of-day ticks. The positive button hands that Value to the listener.
 */
using System;

using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Content;
using Android.Support.V4.Content;
using Android.Support.V7.App;

using MILEZO.MOB.Data.Helper;
using MOB.Common.Data.Helper;
using MILEZO.MOB.Core.Resources;

namespace MILEZO.MOB.UI.Inputs
{
    /// <summary>
    /// Receives DatePicker changes directly because Initialize registers this instance as the
    /// listener of both date pickers.
    /// </summary>
    public class DateTimeInputDialog : BaseDialogFragment, Android.Widget.DatePicker.IOnDateChangedListener
    {
        /// <summary>
        /// Bundle keys shared by the arguments built in NewInstance and by the saved instance
        /// state, so OnCreate can read either source the same way.
        /// </summary>
        protected static readonly string PARAMS_POSITION = "Position";
        protected static readonly string PARAMS_OLD_VALUE = "OldValue";
        protected static readonly string PARAMS_VALUE = "Value";
        protected static readonly string PARAMS_START_COUNT = "StartCount";

        private IDateTimeInputDialogListener mListener;

        private Widget.TextView mTitleTextView;
        private Android.Widget.ImageView mTitleImage;
        private Android.Widget.FrameLayout mDateContentPanel;
        private Android.Widget.FrameLayout mTimeContentPanel;
        private Android.Widget.LinearLayout mDayNamePanel;

        private Widget.Button mPosButton;
        private Widget.Button mNegButton;
        private Widget.Button mPrevButton;
        private Widget.Button mNextButton;

        private Android.Widget.DatePicker mDatePickerSpinner;
        private Android.Widget.DatePicker mDatePickerCalendar;
        private Android.Widget.TimePicker mTimePicker;
        private Widget.PageIndicator mPageIndicator;

        /// <summary>
        /// Ticks at the start of the selected day; always combined with mTimeInTick to rebuild
        /// Value.
        /// </summary>
        private long mDateInTick;
        /// <summary>
        /// Time-of-day part of Value in ticks, for example 14:30 gives 14.5 × 36,000,000,000 =
        /// 522,000,000,000.
        /// </summary>
        private long mTimeInTick;

        private long mOldValue;
        /// <summary>
        /// Ticks of the reference day for the "day N" title suffix; null when the caller gave none,
        /// which also enables the immediate jump to the time page.
        /// </summary>
        private long? mStartCountDay;

        /// <summary>
        /// When true, choosing a date switches straight to the time page without pressing Next.
        /// </summary>
        private bool mIsImmediateNext;

        /// <summary>
        /// Set after the time panel has copied the date panel's height once.
        /// </summary>
        private bool mIsLayoutSet;

        public string ContentDescriptionId { get; set; }

        /// <summary>
        /// Selected date and time as DateTime ticks with unspecified kind, equal to mDateInTick +
        /// mTimeInTick after each update.
        /// </summary>
        public long Value { get; private set; }
        protected int Position { get; set; }
        /// <summary>
        /// A value of -1 hides the title image; any other value is shown as a drawable resource
        /// once the dialog is resumed.
        /// </summary>
        public int TitleImageResource
        {
            get
            {
                return mTitleImageResource;
            }
            set
            {
                if (mTitleImageResource != value)
                {
                    mTitleImageResource = value;
                    UpdateUiTitleImageResource();
                }
            }
        }

        /// <summary>
        /// Posts to the UI thread and does nothing unless resumed; OnResume calls it again, so
        /// values set earlier still reach the view. With a start count, both ticks are cut to start
        /// of day and the whole-day difference is appended, e.g. start day 1, value day 3 gives 2.
        /// </summary>
        protected void UpdateUiTitleText()
        {
            this.RunOnUiThread(() =>
            {
                if (this.IsResumed)
                {
                    if (mStartCountDay != null)
                    {
                        DateTime startDay = DateTimeHelper.StartOfDay(new DateTime(mStartCountDay.Value, DateTimeKind.Unspecified));
                        DateTime currentDay = DateTimeHelper.StartOfDay(new DateTime(Value, DateTimeKind.Unspecified));

                        var diff = currentDay - startDay;

                        mTitleTextView.Text = $"{this.GetTitle(this.Activity)} ({Strings.DateInputDialog_Day} {diff.Days.ToString()})";
                    }
                    else
                    {
                        mTitleTextView.Text = this.GetTitle(this.Activity);
                    }
                }
            });
        }

        /// <summary>
        /// Applied only while resumed for the same reason as the title text; OnResume reapplies it.
        /// </summary>
        private void UpdateUiTitleImageResource()
        {
            this.RunOnUiThread(() =>
            {
                if (this.IsResumed)
                {
                    if (this.TitleImageResource != -1)
                    {
                        mTitleImage.Visibility = ViewStates.Visible;
                        mTitleImage.SetImageResource(this.TitleImageResource);
                    }
                    else
                    {
                        mTitleImage.Visibility = ViewStates.Gone;
                    }
                }
            });
        }

        /// <summary>
        /// Without oldValue, the start value is today's UTC midnight converted into the farm time
        /// zone, in ticks. Value and OldValue start equal. The start-count key is written only when
        /// given, so OnCreate can tell "none" from zero.
        /// </summary>
        public static DateTimeInputDialog NewInstance(long? oldValue, int position, long? startCountTick, string titleText, string positiveButtonText, string negativeButtonText)
        {
            var fragment = new DateTimeInputDialog();

            var FarmTimeZoneHelper = AppState.Instance.Container.GetInstance<FarmTimeZoneHelper>();
            long value = oldValue ?? DateTimeHelper.ToDateTimeInTimeZone(DateTime.Today.ToUniversalTime(), FarmTimeZoneHelper.FarmTimeZoneInfo).Ticks;

            var args = new Bundle();
            args.PutLong(PARAMS_VALUE, value);
            args.PutLong(PARAMS_OLD_VALUE, value);
            if (startCountTick != null)
            {
                args.PutLong(PARAMS_START_COUNT, startCountTick.Value);
            }
            args.PutInt(PARAMS_POSITION, position);
            args.PutString(PARAMS_TITLE, titleText);
            args.PutString(PARAMS_POSITIVE_BUTTON_TEXT, positiveButtonText);
            args.PutString(PARAMS_NEGATIVE_BUTTON_TEXT, negativeButtonText);

            fragment.Arguments = args;

            return fragment;
        }

        #region Event
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The caller must set a target fragment implementing IDateTimeInputDialogListener,
            // because the button handlers call it without a check.
            mListener = (IDateTimeInputDialogListener)this.TargetFragment;

            // Saved state wins over the arguments so a selection made before recreation, e.g.
            // rotation, is kept instead of being reset to the initial value.
            if (savedInstanceState != null)
            {
                this.Value = savedInstanceState.GetLong(PARAMS_VALUE);
                this.Position = savedInstanceState.GetInt(PARAMS_POSITION);
                this.mOldValue = savedInstanceState.GetLong(PARAMS_OLD_VALUE);
                if (savedInstanceState.ContainsKey(PARAMS_START_COUNT))
                {
                    this.mStartCountDay = savedInstanceState.GetLong(PARAMS_START_COUNT);
                }
            }
            else
            {
                this.Value = this.Arguments.GetLong(PARAMS_VALUE);
                this.Position = this.Arguments.GetInt(PARAMS_POSITION);
                this.mOldValue = this.Arguments.GetLong(PARAMS_OLD_VALUE);
                if (this.Arguments.ContainsKey(PARAMS_START_COUNT))
                {
                    this.mStartCountDay = this.Arguments.GetLong(PARAMS_START_COUNT);
                }
            }
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutLong(PARAMS_VALUE, this.Value);
            outState.PutInt(PARAMS_POSITION, this.Position);
            outState.PutLong(PARAMS_OLD_VALUE, this.mOldValue);
            if (this.mStartCountDay != null)
            {
                outState.PutLong(PARAMS_START_COUNT, mStartCountDay.Value);
            }
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var builder = new AlertDialog.Builder(this.Activity);

            // The framework's internal "day_names" row is looked up by identifier and may not
            // exist; UpdatePreLollipopCalendarStyle checks it for null.
            var view = Android.Views.LayoutInflater.FromContext(this.Activity).Inflate(Resource.Layout.inputdialog_datetime, null);

            mTitleImage = view.FindViewById<ImageView>(Resource.Id.InputDialog_Date_Icon);
            mTitleTextView = view.FindViewById<Widget.TextView>(Resource.Id.InputDialog_Date_Title);

            mDateContentPanel = view.FindViewById<Android.Widget.FrameLayout>(Resource.Id.InputDialog_Date_ContentPanel);
            mTimeContentPanel = view.FindViewById<Android.Widget.FrameLayout>(Resource.Id.InputDialog_Time_ContentPanel);

            mDatePickerSpinner = view.FindViewById<Android.Widget.DatePicker>(Resource.Id.InputDialog_Date_DatePickerSpinner);
            mDatePickerCalendar = view.FindViewById<Android.Widget.DatePicker>(Resource.Id.InputDialog_Date_DatePickerCalendar);
            mTimePicker = view.FindViewById<Android.Widget.TimePicker>(Resource.Id.InputDialog_Time_TimePicker);
            mDayNamePanel = mDatePickerSpinner.FindViewById<LinearLayout>(this.Resources.GetIdentifier("day_names", "id", "android"));

            mPosButton = view.FindViewById<Widget.Button>(Resource.Id.InputDialog_Date_Button1);
            mNegButton = view.FindViewById<Widget.Button>(Resource.Id.InputDialog_Date_Button2);
            mPrevButton = view.FindViewById<Widget.Button>(Resource.Id.InputDialog_Date_PreviousButton);
            mNextButton = view.FindViewById<Widget.Button>(Resource.Id.InputDialog_Date_NextButton);

            mPageIndicator = view.FindViewById<Widget.PageIndicator>(Resource.Id.InputDialog_PageIndicator);
            // Two pages, date (0) and time (1), starting on the date page.
            mPageIndicator.SetPageInformation(2, 0);

            this.Initialize();
            this.SetContentDescriptionId();

            builder.SetView(view);

            return builder.Create();
        }

        public override void OnResume()
        {
            base.OnResume();

            this.UpdateUiTitleText();
            this.UpdateUiTitleImageResource();

            // Styling differs because API 22 and below use the older calendar widget parts, while
            // later versions expose framework header views that are recoloured instead.
            if (Build.VERSION.SdkInt <= BuildVersionCodes.LollipopMr1)
            {
                UpdatePreLollipopCalendarStyle();
            }
            else
            {
                UpdatePostLollipopCalendarStyle();
            }

            // Handlers are attached here and detached in OnPause, so each resume/pause cycle keeps
            // exactly one subscription per button.
            mPosButton.Click += this.PositiveButton_Click;
            mNegButton.Click += this.NegativeButton_Click;
            mPrevButton.Click += this.PreviousButton_Click;
            mNextButton.Click += this.NextButton_Click;
            mPageIndicator.IndicatorClick += this.PageIndicator_IndicatorClick;
        }

        public override void OnPause()
        {
            base.OnPause();

            mPosButton.Click -= this.PositiveButton_Click;
            mNegButton.Click -= this.NegativeButton_Click;
            mPrevButton.Click -= this.PreviousButton_Click;
            mNextButton.Click -= this.NextButton_Click;
            mPageIndicator.IndicatorClick -= this.PageIndicator_IndicatorClick;
        }

        private void PositiveButton_Click(object sender, EventArgs e)
        {
            // Clearing focus inside the time picker commits any value still being typed in its
            // fields before UpdateTimeValue reads hour and minute.
            var view = mTimePicker.FindFocus();
            if (view != null)
                view.ClearFocus();
            UpdateTimeValue();
            
            mListener.DateTimeInputDialogPositiveClick(this.Position, this.Value);
            this.Dismiss();
        }

        private void NegativeButton_Click(object sender, EventArgs e)
        {
            mListener.DateTimeInputDialogNegativeClick(this.Position);
            this.Dismiss();
        }

        private void PreviousButton_Click(object sender, EventArgs e)
        {
            this.SetDateContentPanel();
        }

        private void NextButton_Click(object sender, EventArgs e)
        {
            this.SetTimeContentPanel();
        }

        /// <summary>
        /// A PageCount of 0 selects the date page; any other value selects the time page.
        /// </summary>
        private void PageIndicator_IndicatorClick(object sender, Widget.PageIndicatorClickEventArgs e)
        {
            if (e.PageCount == 0)
            {
                this.SetDateContentPanel();
            }
            else
            {
                this.SetTimeContentPanel();
            }
        }

        #endregion

        /// <summary>
        /// Positive, negative and Previous buttons start hidden because the dialog opens on the
        /// date page. The DateTime month is 1-based while DatePicker.Init takes a 0-based month,
        /// hence the -1. The spinner picker is used up to API 21 and the calendar picker above.
        /// </summary>
        private void Initialize()
        {
            mPosButton.Text = this.GetPositiveText(this.Activity);
            this.mPosButton.Visibility = ViewStates.Gone;
            mNegButton.Text = this.GetNegativeText(this.Activity);
            this.mNegButton.Visibility = ViewStates.Gone;
            mPrevButton.Text = Strings.App_Previous;
            this.mPrevButton.Visibility = ViewStates.Gone;
            mNextButton.Text = Strings.App_Next;

            var dateTime = new DateTime(this.Value, System.DateTimeKind.Unspecified);
            mDateInTick = DateTimeHelper.StartOfDay(dateTime).Ticks;
            mTimeInTick = dateTime.TimeOfDay.Ticks;
            mDatePickerSpinner.Init(dateTime.Year, dateTime.Month - 1, dateTime.Day, this);
            mDatePickerCalendar.Init(dateTime.Year, dateTime.Month - 1, dateTime.Day, this);

            if (Build.VERSION.SdkInt <= BuildVersionCodes.Lollipop)
            {
                mDatePickerSpinner.Visibility = ViewStates.Visible;
                mDatePickerCalendar.Visibility = ViewStates.Gone;
            }
            else
            {
                mDatePickerSpinner.Visibility = ViewStates.Gone;
                mDatePickerCalendar.Visibility = ViewStates.Visible;
            }

            if (Build.VERSION.SdkInt < BuildVersionCodes.Lollipop) // Remove week number input.
            {
                mDatePickerSpinner.CalendarView.ShowWeekNumber = false;
                mDatePickerCalendar.CalendarView.ShowWeekNumber = false;
            }

            // Hour and Minute exist from API 23; older versions only support the boxed
            // CurrentHour/CurrentMinute pair.
            mTimePicker.SetIs24HourView((Java.Lang.Boolean)Android.Text.Format.DateFormat.Is24HourFormat(this.Context));
            if (Build.VERSION.SdkInt > BuildVersionCodes.LollipopMr1)
            {
                mTimePicker.Hour = dateTime.Hour;
                mTimePicker.Minute = dateTime.Minute;
            }
            else
            {
                mTimePicker.CurrentHour = (Java.Lang.Integer)dateTime.Hour;
                mTimePicker.CurrentMinute = (Java.Lang.Integer)dateTime.Minute;
            }

            // The jump to the time page is enabled only without a start count and above API 22.
            mIsImmediateNext = mStartCountDay == null && Build.VERSION.SdkInt > BuildVersionCodes.LollipopMr1;
        }

        /// <summary>
        /// Colours each TextView in the day-name row orange and sets the in-month and out-of-month
        /// date colours of the spinner picker's calendar.
        /// </summary>
        private void UpdatePreLollipopCalendarStyle()
        {
            if (mDayNamePanel != null)
            {
                var color = new Android.Graphics.Color(ContextCompat.GetColor(this.Context, Resource.Color.textview_orange_normal));
                for (int i = 0; i < mDayNamePanel.ChildCount; i++)
                {
                    var childView = mDayNamePanel.GetChildAt(i);
                    if (childView is TextView)
                    {
                        var textView = (TextView)childView;
                        textView.SetTextColor(color);
                    }
                }
            }

            mDatePickerSpinner.CalendarView.FocusedMonthDateColor = new Android.Graphics.Color(ContextCompat.GetColor(this.Context, Resource.Color.textview_black_normal));
            mDatePickerSpinner.CalendarView.UnfocusedMonthDateColor = new Android.Graphics.Color(ContextCompat.GetColor(this.Context, Resource.Color.textview_lightgray_normal));
        }

        /// <summary>
        /// Each framework header view is looked up by identifier and recoloured only if found, so a
        /// missing view is skipped.
        /// </summary>
        private void UpdatePostLollipopCalendarStyle()
        {
            var layoutDatePickerHeader = mDatePickerCalendar.FindViewById<LinearLayout>(this.Resources.GetIdentifier("date_picker_header", "id", "android"));
            if(layoutDatePickerHeader != null)
            {
                layoutDatePickerHeader.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(this.Context, Resource.Color.general_background)));
            }

            var textViewDatePickerYear = mDatePickerCalendar.FindViewById<TextView>(this.Resources.GetIdentifier("date_picker_header_year", "id", "android"));
            if(textViewDatePickerYear != null)
            {
                textViewDatePickerYear.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(this.Context, Resource.Color.textview_black_normal)));
            }

            var textViewDatePickerDate = mDatePickerCalendar.FindViewById<TextView>(this.Resources.GetIdentifier("date_picker_header_date", "id", "android"));
            if (textViewDatePickerDate != null)
            {
                textViewDatePickerDate.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(this.Context, Resource.Color.textview_orange_normal)));
            }
        }

        /// <summary>
        /// monthOfYear is 0-based, so +1 turns e.g. 0 into January. The time part stays unchanged
        /// and only the date ticks are replaced.
        /// </summary>
        public void OnDateChanged(DatePicker view, int year, int monthOfYear, int dayOfMonth)
        {
            DateTime curDateTime = new DateTime(year, monthOfYear + 1, dayOfMonth);
            mDateInTick = DateTimeHelper.StartOfDay(curDateTime).Ticks;

            this.Value = mDateInTick + mTimeInTick;
            this.UpdateUiTitleText();

            if(mIsImmediateNext)
            {
                SetTimeContentPanel();
            }
        }

        /// <summary>
        /// Only hours and minutes are taken, so seconds in the original value are dropped when
        /// confirmed; e.g. 9:05 gives 9 h + 5 min in ticks.
        /// </summary>
        private void UpdateTimeValue()
        {
            if (Build.VERSION.SdkInt > BuildVersionCodes.LollipopMr1)
            {
                mTimeInTick = TimeSpan.FromHours(mTimePicker.Hour).Ticks + TimeSpan.FromMinutes(mTimePicker.Minute).Ticks;
            }
            else
            {
                mTimeInTick = TimeSpan.FromHours((int)mTimePicker.CurrentHour).Ticks + TimeSpan.FromMinutes((int)mTimePicker.CurrentMinute).Ticks;
            }

            this.Value = mDateInTick + mTimeInTick;
        }

        /// <summary>
        /// Date page: only Next is visible, and confirm/cancel stay hidden until the time page.
        /// </summary>
        private void SetDateContentPanel()
        {
            mPageIndicator.SetCurrentPage(0);

            this.mDateContentPanel.Visibility = ViewStates.Visible;
            this.mTimeContentPanel.Visibility = ViewStates.Gone;

            this.mPrevButton.Visibility = ViewStates.Gone;
            this.mNextButton.Visibility = ViewStates.Visible;

            this.mPosButton.Visibility = ViewStates.Gone;
            this.mNegButton.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// On the first switch the time panel takes the date panel's height so both pages keep the
        /// same size. OK and Cancel appear only if text or a resource id was supplied for them.
        /// </summary>
        private void SetTimeContentPanel()
        {
            mPageIndicator.SetCurrentPage(1);

            this.mDateContentPanel.Visibility = ViewStates.Gone;
            this.mTimeContentPanel.Visibility = ViewStates.Visible;

            if (!mIsLayoutSet)
            {
                var dateHeight = this.mDateContentPanel.Height;
                this.mTimeContentPanel.LayoutParameters.Height = dateHeight;
                this.mIsLayoutSet = true;
            }

            this.mPrevButton.Visibility = ViewStates.Visible;
            this.mNextButton.Visibility = ViewStates.Gone;

            if (mPositiveButtonText != null || mPositiveButtonTextResId != -1)
            {
                mPosButton.Visibility = ViewStates.Visible;
            }
            else
            {
                mPosButton.Visibility = ViewStates.Gone;
            }

            if (mNegativeButtonText != null || mNegativeButtonTextResId != -1)
            {
                mNegButton.Visibility = ViewStates.Visible;
            }
            else
            {
                mNegButton.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Builds identifiers of the form "&lt;ContentDescriptionId&gt;.ok", ".cancel", ".next" and
        /// ".previous" for the four buttons.
        /// </summary>
        private void SetContentDescriptionId()
        {
            mPosButton.ContentDescription = string.Format("{0}.{1}", this.ContentDescriptionId, "ok");
            mNegButton.ContentDescription = string.Format("{0}.{1}", this.ContentDescriptionId, "cancel");
            mNextButton.ContentDescription = string.Format("{0}.{1}", this.ContentDescriptionId, "next");
            mPrevButton.ContentDescription = string.Format("{0}.{1}", this.ContentDescriptionId, "previous");
        }
    }
}
