/*
 * Shows a date picker dialog that edits a date held as DateTime ticks and reports the result to
 * its target fragment through IDateInputDialogListener. NewInstance packs the starting value, an
 * optional start-count tick, the position and the texts into Arguments. OnCreate reads them back,
 * or reads the saved state after recreation. OnCreateDialog inflates the layout and Initialize
 * seeds both pickers. OnResume styles the pickers and attaches the button handlers, which OnPause
 * removes. Each date change updates Value and the title; on API levels above 22 without a start
 * count, it also reports the date and closes the dialog at once.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Core.Resources;
using MOB.Common.Data.Helper;
using Newtonsoft.Json;
using Builder = Android.Support.V7.App.AlertDialog.Builder;
using DatePicker = Android.Widget.DatePicker;
using TextView = MILEZO.MOB.UI.Widget.TextView;
using Button = MILEZO.MOB.UI.Widget.Button;
using View = Android.Views.View;

namespace MILEZO.MOB.UI.Inputs
{
	public class DateInputDialog : BaseDialogFragment, DatePicker.IOnDateChangedListener
	{
		/// <summary>
		/// Bundle keys shared by NewInstance, OnCreate and OnSaveInstanceState. PARAMS_START_COUNT
		/// is written only when a start count exists, so the presence of the key is what marks the
		/// optional value.
		/// </summary>
		protected static readonly string PARAMS_POSITION = "Position";
		protected static readonly string PARAMS_OLD_VALUE = "OldValue";
		protected static readonly string PARAMS_VALUE = "Value";
		protected static readonly string PARAMS_START_COUNT = "StartCount";

		public string ContentDescriptionId { get; set; }

		/// <summary>
		/// Selected date as DateTime ticks. OnDateChanged rewrites it on every picker change, and
		/// the positive button reports it.
		/// </summary>
		public long Value { get; private set; }

		protected int Position { get; set; }

		private IDateInputDialogListener mListener;
		private TextView mTitleTextView;
		private ImageView mTitleImage;
		private LinearLayout mDayNamePanel;
		private Button mButton1;
		private Button mButton2;
		private DatePicker mDatePickerSpinner;
		private DatePicker mDatePickerCalendar;
		/// <summary>
		/// Date the pickers were seeded with. Its time of day is carried over into every date
		/// picked, because the pickers only yield year, month and day.
		/// </summary>
		private DateTime mDateTimeValue;
		private long mOldValue;
		/// <summary>
		/// Ticks of the day that counting starts from. When set, the title shows the day difference
		/// and the positive button stays visible.
		/// </summary>
		private long? mStartCountDay;
		/// <summary>
		/// Set by Initialize: true only when there is no start count and the API level is above 22.
		/// In that case a picked date is accepted without a button press.
		/// </summary>
		private bool mIsImmediateCloseDialog;

		public int TitleImageResource
		{
			get => mTitleImageResource;

			set
			{
				// Only a changed value refreshes the view; -1 hides the image instead of loading a
				// resource.
				if (mTitleImageResource != value)
				{
					mTitleImageResource = value;
					UpdateUiTitleImageResource();
				}
			}
		}

		protected void UpdateUiTitleText()
		{
			// The work is posted to the UI thread and skipped unless the fragment is resumed.
			// OnResume calls this again, so a title set earlier still appears once the dialog
			// shows.
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					if (mStartCountDay != null)
					{
						var oldDay = new DateTime(mStartCountDay.Value).StartOfDay();
						var newDay = new DateTime(Value).StartOfDay();
						// TimeSpan.Days keeps only whole days, so a difference of 2 days and 5
						// hours shows 2.
						var timeSpan = newDay - oldDay;
						mTitleTextView.Text = string.Format("{0} ({1} {2})", GetTitle(Activity), Strings.DateInputDialog_Day, timeSpan.Days);
					}
					else
					{
						mTitleTextView.Text = GetTitle(Activity);
					}
				}
			});
		}

		private void UpdateUiTitleImageResource()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					if (TitleImageResource != -1)
					{
						mTitleImage.Visibility = ViewStates.Visible;
						mTitleImage.SetImageResource(TitleImageResource);
					}
					else
					{
						mTitleImage.Visibility = ViewStates.Gone;
					}
				}
			});
		}

		public static DateInputDialog NewInstance(long? oldValue, int position, long? startCountTick, string titleText, string positiveButtonText, string negativeButtonText)
		{
			var fragment = new DateInputDialog();
			var container = AppState.Instance.Container;
			var helper = container.GetInstance<FarmTimeZoneHelper>();

			long value;
			// Without an old value the dialog starts on today's date, converted into the farm time
			// zone of the helper resolved through the app container.
			if (oldValue == null)
			{
				var today = DateTime.Today;
				today = today.ToUniversalTime().ToDateTimeInTimeZone(helper.FarmTimeZoneInfo);
				@value = today.Ticks;
			}
			else
			{
				@value = oldValue.Value;
			}

			var bundle1 = new Bundle();
			// Value and OldValue start out equal; only Value changes as the user picks.
			bundle1.PutLong(PARAMS_VALUE, value);
			bundle1.PutLong(PARAMS_OLD_VALUE, value);
			if (startCountTick != null)
			{
				bundle1.PutLong(PARAMS_START_COUNT, startCountTick.Value);
			}
			bundle1.PutInt(PARAMS_POSITION, position);
			bundle1.PutString(PARAMS_TITLE, titleText);
			bundle1.PutString(PARAMS_POSITIVE_BUTTON_TEXT, positiveButtonText);
			bundle1.PutString(PARAMS_NEGATIVE_BUTTON_TEXT, negativeButtonText);
			fragment.Arguments = bundle1;

			return fragment;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// The caller must set a target fragment that implements IDateInputDialogListener; a
			// target of another type makes this cast throw.
			mListener = (IDateInputDialogListener)TargetFragment;

			// After recreation the saved state, which holds the last picked Value, takes
			// precedence over the original Arguments.
			if (savedInstanceState != null)
			{
				Value = savedInstanceState.GetLong(PARAMS_VALUE);
				Position = savedInstanceState.GetInt(PARAMS_POSITION);
				mOldValue = savedInstanceState.GetLong(PARAMS_OLD_VALUE);
				if (savedInstanceState.ContainsKey(PARAMS_START_COUNT))
				{
					mStartCountDay = savedInstanceState.GetLong(PARAMS_START_COUNT);
				}
			}
			else
			{
				Value = Arguments.GetLong(PARAMS_VALUE);
				Position = Arguments.GetInt(PARAMS_POSITION);
				mOldValue = Arguments.GetLong(PARAMS_OLD_VALUE);
				if (Arguments.ContainsKey(PARAMS_START_COUNT))
				{
					mStartCountDay = Arguments.GetLong(PARAMS_START_COUNT);
				}
			}
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			outState.PutLong(PARAMS_VALUE, Value);
			outState.PutInt(PARAMS_POSITION, Position);
			outState.PutLong(PARAMS_OLD_VALUE, mOldValue);
			if (mStartCountDay != null)
			{
				outState.PutLong(PARAMS_START_COUNT, mStartCountDay.Value);
			}
		}


		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			Builder builder = new Builder((Context)Activity);
			View view = Android.Views.LayoutInflater.FromContext(Activity).Inflate(Resource.Layout.inputdialog_date, null, false);
			mTitleImage = view.FindViewById<ImageView>(Resource.Id.InputDialog_Date_Icon);
			mTitleTextView = view.FindViewById<TextView>(Resource.Id.InputDialog_Date_Title);
			mDatePickerSpinner = view.FindViewById<DatePicker>(Resource.Id.InputDialog_Date_DatePickerSpinner);
			mDatePickerCalendar = view.FindViewById<DatePicker>(Resource.Id.InputDialog_Date_DatePickerCalendar);
			// The day-name row is looked up in the spinner picker by a platform id and can be
			// null, which UpdatePreLollipopCalendarStyle checks.
			mDayNamePanel = mDatePickerSpinner.FindViewById<LinearLayout>(Resources.GetIdentifier("day_names", "id", "android"));
			mButton1 = view.FindViewById<Button>(Resource.Id.InputDialog_Date_Button1);
			mButton2 = view.FindViewById<Button>(Resource.Id.InputDialog_Date_Button2);

			// Initialize needs the views found above and the Value set in OnCreate.
			// SetContentDescriptionId reads ContentDescriptionId, so that property must be set
			// before the dialog is created.
			Initialize();
			SetContentDescriptionId();

			builder.SetView(view);
			return builder.Create();
		}


		public override void OnResume()
		{
			base.OnResume();

			UpdateUiTitleText();
			UpdateUiTitleImageResource();

			// API 22 and below get the older calendar colouring; later levels restyle the header
			// of the calendar picker instead.
			if ((int)Build.VERSION.SdkInt <= 22)
			{
				UpdatePreLollipopCalendarStyle();
			}
			else
			{
				UpdatePostLollipopCalendarStyle();
			}



			// Handlers are attached here and removed in OnPause, so each resume adds exactly one
			// of each. An unbalanced pair would call the listener twice per click.
			mButton1.Click += Button1_Click;
			mButton2.Click += Button2_Click;
		}

		public override void OnPause()
		{
			base.OnPause();

			mButton1.Click -= Button1_Click;
			mButton2.Click -= Button2_Click;
		}

		private void Button1_Click(object sender, EventArgs e)
		{
			// Reports Value as last set by OnDateChanged, or the starting value if the date was
			// never changed.
			mListener.DateInputDialogPositiveClick(Position, Value);
			Dismiss();
		}

		private void Button2_Click(object sender, EventArgs e)
		{
			mListener.DateInputDialogNegativeClick(Position);
			Dismiss();
		}


		private void Initialize()
		{
			if (mPositiveButtonText != null || mPositiveButtonTextResId != -1)
			{
				// On API levels above 22 without a start count the positive button is hidden,
				// because OnDateChanged then accepts the date immediately.
				if (mStartCountDay != null || (int)Build.VERSION.SdkInt <= 22)
				{
					mButton1.Text = GetPositiveText(Activity);
					mButton1.Visibility = ViewStates.Visible;
				}
				else
				{
					mButton1.Visibility = ViewStates.Gone;
				}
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

			mDateTimeValue = new DateTime(Value);
			// DatePicker months are zero-based, so March (Month 3) is passed as 2. Both pickers
			// are seeded and both report changes to this dialog.
			mDatePickerSpinner.Init(mDateTimeValue.Year, mDateTimeValue.Month - 1, mDateTimeValue.Day, this);
			mDatePickerCalendar.Init(mDateTimeValue.Year, mDateTimeValue.Month - 1, mDateTimeValue.Day, this);

			// API 21 and below show the spinner picker; later levels show the calendar picker.
			if ((int)Build.VERSION.SdkInt <= 21)
			{
				mDatePickerSpinner.Visibility = ViewStates.Visible;
				mDatePickerCalendar.Visibility = ViewStates.Gone;
			}
			else
			{
				mDatePickerSpinner.Visibility = ViewStates.Gone;
				mDatePickerCalendar.Visibility = ViewStates.Visible;
			}

			// Week numbers are turned off only below API 21.
			if ((int)Build.VERSION.SdkInt < 21)
			{
				mDatePickerSpinner.CalendarView.ShowWeekNumber = false;
				mDatePickerCalendar.CalendarView.ShowWeekNumber = false;
			}
			mIsImmediateCloseDialog = mStartCountDay == null && (int)Build.VERSION.SdkInt > 22;
		}

		private void UpdatePreLollipopCalendarStyle()
		{

			if (mDayNamePanel != null)
			{
				// Colours every TextView child of the day-name row; children of other types are
				// skipped.
				var color = new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.textview_orange_normal)); ;
				for (int i = 0; i < mDayNamePanel.ChildCount; i++)
				{
					var view = mDayNamePanel.GetChildAt(i);
					if (view is Android.Widget.TextView)
					{
						Android.Widget.TextView textView = (Android.Widget.TextView)view;
						textView.SetTextColor(color);
					}
				}
			}

			mDatePickerSpinner.CalendarView.FocusedMonthDateColor = new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.textview_black_normal));
			mDatePickerSpinner.CalendarView.UnfocusedMonthDateColor = new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.textview_lightgray_normal));

		}

		private void UpdatePostLollipopCalendarStyle()
		{
			// Header views are found through platform ids that may be absent, so each one is
			// styled only if it is found.
			var h = mDatePickerCalendar.FindViewById<LinearLayout>(Resources.GetIdentifier("date_picker_header", "id", "android"));

			if (h != null)
			{
				h.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.general_background)));
			}


			var year = mDatePickerCalendar.FindViewById<Android.Widget.TextView>(Resources.GetIdentifier("date_picker_header_year", "id", "android"));

			if (year != null)
			{
				year.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.textview_black_normal)));
			}


			var date = mDatePickerCalendar.FindViewById<Android.Widget.TextView>(Resources.GetIdentifier("date_picker_header_date", "id", "android"));
			if (date != null)
			{
				date.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.textview_orange_normal)));
			}

		}



		public void OnDateChanged(DatePicker view, int year, int monthOfYear, int dayOfMonth)
		{
			// monthOfYear is zero-based, so picking 5 March gives monthOfYear 2 and month 3 here.
			// The time of day from the seed value is added back, so a seed at 08:30 keeps 08:30 on
			// the new date.
			DateTime newDate = new DateTime(year, monthOfYear + 1, dayOfMonth) + mDateTimeValue.TimeOfDay;
			Value = newDate.Ticks;
			UpdateUiTitleText();
			// Immediate close reports the date and dismisses on the first change, without waiting
			// for a button.
			if (mIsImmediateCloseDialog)
			{
				mListener.DateInputDialogPositiveClick(Position, Value);
				Dismiss();
			}
		}

		private void SetContentDescriptionId()
		{
			// Produces ids such as X.ok and X.cancel from ContentDescriptionId; a null id
			// interpolates as empty, leaving .ok and .cancel.
			mButton1.ContentDescription = $"{ContentDescriptionId}.{"ok"}";
			mButton2.ContentDescription = $"{ContentDescriptionId}.{"cancel"}";
		}
	}
}
