/*
 * Shows a time picker dialog that edits a time of day as a TimeSpan and reports it to its target
 * fragment through ITimeInputDialogListener. NewInstance stores the starting time, serialized to a
 * string, as both Value and OldValue in Arguments. OnCreate reads them back, or reads the saved
 * state after recreation. OnCreateDialog inflates the layout and Initialize seeds the picker from
 * Value, while OnResume attaches the button handlers that OnPause removes. Value is read back from
 * the picker only when the positive button is pressed.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Text.Format;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.UI.Widget;
using Newtonsoft.Json;
using MOB.Common.Data.Helper;
using Builder = Android.Support.V7.App.AlertDialog.Builder;
using TimePicker = Android.Widget.TimePicker;
using TextView = MILEZO.MOB.UI.Widget.TextView;
using Button = MILEZO.MOB.UI.Widget.Button;

namespace MILEZO.MOB.UI.Inputs
{
	public class TimeInputDialog : BaseDialogFragment
	{
		protected static readonly string PARAMS_POSITION = "Position";
		protected static readonly string PARAMS_MIN = "Min";
		protected static readonly string PARAMS_MAX = "Max";
		protected static readonly string PARAMS_OLD_VALUE = "OldValue";
		protected static readonly string PARAMS_VALUE = "Value";

		private ITimeInputDialogListener mListener;

		protected int Position { get; set; }

		/// <summary>
		/// Holds the starting time until the positive button copies the picker's hour and minute
		/// into it.
		/// </summary>
		public TimeSpan Value { get; protected set; }

		protected TextView mTitleTextView;
		protected ImageView mTitleImage;
		protected Button mButton1;
		protected Button mButton2;
		protected TimePicker mTimePicker;
		private TimeSpan mOldValue;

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

		private void UpdateUiTitleImageResource()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					// -1 hides the icon instead of loading a resource.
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

		public static TimeInputDialog NewInstance(TimeSpan? oldValue, int position, string titleText, string positiveButtonText, string negativeButtonText)
		{
			var fragment = new TimeInputDialog();
			var container = AppState.Instance.Container;
			var helper = container.GetInstance<FarmTimeZoneHelper>();
			// Current time converted into the farm time zone. Only hour and minute are kept, so
			// 14:37:45 becomes 14:37:00.
			var now = DateTime.Now.ToUniversalTime().ToDateTimeInTimeZone(helper.FarmTimeZoneInfo);

			var passValue = oldValue ?? new TimeSpan(now.Hour, now.Minute, 0);



			// The TimeSpan is stored as a string through the Serialize extension and read back
			// with Deserialize in OnCreate, so the two must stay in step.
			var json = passValue.Serialize();

			var arguments = new Bundle();
			arguments.PutString(PARAMS_OLD_VALUE, json);
			arguments.PutString(PARAMS_VALUE, json);
			arguments.PutInt(PARAMS_POSITION, position);
			arguments.PutString(PARAMS_TITLE, titleText);
			arguments.PutString(PARAMS_POSITIVE_BUTTON_TEXT, positiveButtonText);
			arguments.PutString(PARAMS_NEGATIVE_BUTTON_TEXT, negativeButtonText);
			fragment.Arguments = arguments;

			return fragment;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// The target fragment must implement ITimeInputDialogListener for this cast to
			// succeed. The handlers use null-conditional calls, so a missing target only skips the
			// report.
			mListener = (ITimeInputDialogListener)TargetFragment;


			// After recreation the saved state takes precedence over the original Arguments.
			if (savedInstanceState != null)
			{
				Value = savedInstanceState.GetString(PARAMS_VALUE).Deserialize<TimeSpan>();
				Position = savedInstanceState.GetInt(PARAMS_POSITION);
				mOldValue = savedInstanceState.GetString(PARAMS_OLD_VALUE).Deserialize<TimeSpan>();
			}
			else
			{
				Value = Arguments.GetString(PARAMS_VALUE).Deserialize<TimeSpan>();
				Position = Arguments.GetInt(PARAMS_POSITION);
				mOldValue = Arguments.GetString(PARAMS_OLD_VALUE).Deserialize<TimeSpan>();
			}

		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			outState.PutString(PARAMS_VALUE, Value.Serialize());
			outState.PutInt(PARAMS_POSITION, Position);
			outState.PutString(PARAMS_OLD_VALUE, mOldValue.Serialize());
		}

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			Builder builder = new Builder((Context)Activity);
			var view = Android.Views.LayoutInflater.FromContext(Activity).Inflate(Resource.Layout.inputdialog_time, null, false);
			mTitleImage = view.FindViewById<ImageView>(Resource.Id.InputDialog_Time_Icon);
			mTitleTextView = view.FindViewById<TextView>(Resource.Id.InputDialog_Time_Title);
			mTimePicker = view.FindViewById<TimePicker>(Resource.Id.InputDialog_Time_TimePicker);
			mButton1 = view.FindViewById<Button>(Resource.Id.InputDialog_Time_Button1);
			mButton2 = view.FindViewById<Button>(Resource.Id.InputDialog_Time_Button2);

			Initialize();



			builder.SetView(view);
			return builder.Create();
		}


		public override void OnResume()
		{
			base.OnResume();

			UpdateUiTitleText();
			UpdateUiTitleImageResource();



			// Attached on resume and removed in OnPause, so each handler is attached only once at
			// a time.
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
			// Clearing focus first lets a value still being typed into the picker's fields be
			// committed before it is read.
			var focus = mTimePicker.FindFocus();
			focus?.ClearFocus();

			UpdateTimeValue();


			mListener?.TimeInputDialogPositiveClick(Position, Value);


			Dismiss();
		}

		private void Button2_Click(object sender, EventArgs e)
		{
			mListener?.TimeInputDialogNegativeClick(Position);

			Dismiss();
		}


		private void Initialize()
		{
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



			// The 12- or 24-hour display follows the device setting.
			mTimePicker.SetIs24HourView((Java.Lang.Boolean)DateFormat.Is24HourFormat(Context));
			// Hour and Minute exist from API 23; older levels use CurrentHour and CurrentMinute,
			// and UpdateTimeValue reads the time back with the same split.
			if ((int)Android.OS.Build.VERSION.SdkInt > 22)
			{
				mTimePicker.Hour = Value.Hours;
				mTimePicker.Minute = Value.Minutes;
			}
			else
			{
				mTimePicker.CurrentHour = (Java.Lang.Integer)Value.Hours;
				mTimePicker.CurrentMinute = (Java.Lang.Integer)Value.Minutes;
			}
		}

		void UpdateTimeValue()
		{
			if ((int)Android.OS.Build.VERSION.SdkInt > 22)
			{
				// Seconds are always zero, matching the value built in NewInstance.
				Value = new TimeSpan(mTimePicker.Hour, mTimePicker.Minute, 0);
			}
			else
			{
				Value = new TimeSpan((int)mTimePicker.CurrentHour, (int)mTimePicker.CurrentMinute, 0);
			}

		}
	}
}
