/*
 * Shows a dialog listing category filters, with an optional title icon, a progress bar and up to
 * two buttons, and reports the choice to the fragment set as its target. NewInstance packs the
 * selected filter, the serialized list and the title and button texts into Arguments. OnCreate
 * restores the selection and list from saved state if there is any, otherwise from those
 * arguments. OnCreateDialog finds the views and Initialize builds the adapter; OnResume then
 * pushes state into the views and subscribes the click handlers, which OnPause removes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Widget;
using Java.Interop;
using AlertDialog = Android.Support.V7.App.AlertDialog;
namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.ActivityLog
{
    public class FilterSelectionDialog : MILEZO.MOB.UI.BaseDialogFragment
	{
		public interface IFilterSelectionDialogListener
		{
			void FilterSelectionDialogPositiveClick(FilterSelectionDialog dialog);
			void FilterSelectionDialogNegativeClick(FilterSelectionDialog dialog);
		}
		/// <summary>
		/// Scroll offsets in pixels, captured in OnSaveInstanceState and applied to the list's
		/// children in Initialize; they stay -1 unless restored from saved state.
		/// </summary>
		int mScrollX = -1;
		int mScrollY = -1;

		IFilterSelectionDialogListener mListener;

		MILEZO.MOB.UI.Widget.TextView mTitleTextView;
		ImageView mImgTitle;
		RecyclerView mRecyclerView;
		MILEZO.MOB.UI.Widget.Button mButton1;
		MILEZO.MOB.UI.Widget.Button mButton2;
		MILEZO.MOB.UI.Widget.MILEZOProgressBar mProgressBar;

		FilterSelectionAdapter mAdapter;

		bool mIsLoading = false;
		/// <summary>
		/// A new value shows or hides the progress bar; assigning the same value does nothing.
		/// </summary>
		public bool IsLoading
		{
			get { return mIsLoading; }
			set
			{
				if (mIsLoading != value)
				{
					mIsLoading = value;
					UpdateUiIsLoading();
				}
			}
		}

		List<Core.ResourcesData.ActivityLogs.CategoryTypeFilter> mDatas;

		public List<Core.ResourcesData.ActivityLogs.CategoryTypeFilter> Datas
		{
			get { return mDatas; }
			private set
			{
				if (mDatas != value)
				{
					mDatas = value;
					UpdateUiDatas();
				}
			}
		}

		Core.ResourcesData.ActivityLogs.CategoryTypeFilter mSelectedCategory;


		/// <summary>
		/// Like the other UpdateUi methods, this changes views only while the fragment is resumed.
		/// Changes made earlier, such as the property sets in OnCreate, appear when OnResume calls
		/// each of them.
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

		protected void UpdateUiTitleImageResource()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					// -1 marks no title image, and Gone hides the icon without leaving space for
					// it.
					if (mTitleImageResource != -1)
					{
						mImgTitle.Visibility = ViewStates.Visible;
						mImgTitle.SetImageResource(mTitleImageResource);
					}
					else
					{
						mImgTitle.Visibility = ViewStates.Gone;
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

		void UpdateUiDatas()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					// The adapter's setter refreshes only when the list instance differs, so the
					// explicit NotifyDataSetChanged also covers the same list being assigned
					// again.
					mAdapter.Datas = mDatas;
					mAdapter.NotifyDataSetChanged();
				}
			});
		}

		void UpdateUiSelectedCategory()
		{
			RunOnUiThread(() =>
			{
				if(IsResumed && mAdapter != null)
				{
					// The filter's numeric value is used as the row index; for example, a filter
					// with value 2 ticks the third row. Datas must therefore list filters in order
					// of their values from zero.
					mAdapter.SetSelectedCategory((int)SelectedCategory);
				}
			});
		}	

		public Core.ResourcesData.ActivityLogs.CategoryTypeFilter SelectedCategory
		{
			get { return mSelectedCategory; }
			private set
			{
				if (mSelectedCategory != value)
				{
					mSelectedCategory = value;
					UpdateUiSelectedCategory();
				}
			}
		}

		public static FilterSelectionDialog NewInstance(Core.ResourcesData.ActivityLogs.CategoryTypeFilter category, List<Core.ResourcesData.ActivityLogs.CategoryTypeFilter> data, int titleTextId, int positiveButtonTextId, int negativeButtonTextId)
		{
			var dialog = new FilterSelectionDialog();
			var bundle = new Bundle();
			// These keys must match the ones OnCreate and OnSaveInstanceState use. The list
			// travels as the string made by Serialize and is read back with Deserialize.
			bundle.PutInt("SelectedCategory", (int)category);
			bundle.PutString("Datas", data.Serialize());

			// This overload stores resource ids for the title and buttons, while the other stores
			// literal strings under different keys.
			bundle.PutInt(MILEZO.MOB.UI.BaseDialogFragment.PARAMS_TITLE_RES_ID, titleTextId);
			bundle.PutInt(MILEZO.MOB.UI.BaseDialogFragment.PARAMS_POSITIVE_BUTTON_TEXT_RES_ID, positiveButtonTextId);
			bundle.PutInt(MILEZO.MOB.UI.BaseDialogFragment.PARAMS_NEGATIVE_BUTTON_TEXT_RES_ID, negativeButtonTextId);

			dialog.Arguments = bundle;
			return dialog;
		}

		public static FilterSelectionDialog NewInstance(Core.ResourcesData.ActivityLogs.CategoryTypeFilter category, List<Core.ResourcesData.ActivityLogs.CategoryTypeFilter> data, string titleText, string positiveButtonText, string negativeButtonText)
		{
			var dialog = new FilterSelectionDialog();
			var bundle = new Bundle();
			bundle.PutInt("SelectedCategory", (int)category);
			bundle.PutString("Datas", data.Serialize());

			bundle.PutString(MILEZO.MOB.UI.BaseDialogFragment.PARAMS_TITLE, titleText);
			bundle.PutString(MILEZO.MOB.UI.BaseDialogFragment.PARAMS_POSITIVE_BUTTON_TEXT, positiveButtonText);
			bundle.PutString(MILEZO.MOB.UI.BaseDialogFragment.PARAMS_NEGATIVE_BUTTON_TEXT, negativeButtonText);

			dialog.Arguments = bundle;
			return dialog;
		}		

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			outState.PutInt("SelectedCategory", (int)SelectedCategory);
			outState.PutString("Datas", Datas.Serialize());

			// The offsets are read from the live list when one exists; otherwise the last known
			// values are saved again.
			if (mRecyclerView != null)
			{
				mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
				mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
			}

			outState.PutInt("mScrollX", mScrollX);
			outState.PutInt("mScrollY", mScrollY);
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// The cast throws if a target fragment is set that does not implement the listener.
			// HandleOnItemRowClicked checks the listener for null, like the button
			// handlers.
			mListener = (IFilterSelectionDialogListener)TargetFragment;

			// Saved state takes priority over Arguments, so a recreated dialog keeps its current
			// selection and list, and only saved state holds scroll offsets. No view exists yet,
			// so these sets change nothing on screen until OnResume.
			if (savedInstanceState != null)
			{
				SelectedCategory = (Core.ResourcesData.ActivityLogs.CategoryTypeFilter)savedInstanceState.GetInt("SelectedCategory");
				Datas = savedInstanceState.GetString("Datas").Deserialize<List<Core.ResourcesData.ActivityLogs.CategoryTypeFilter>>();
				mScrollX = savedInstanceState.GetInt("mScrollX");
				mScrollY = savedInstanceState.GetInt("mScrollY");
			}
			else
			{
				SelectedCategory = (Core.ResourcesData.ActivityLogs.CategoryTypeFilter)Arguments.GetInt("SelectedCategory");
				Datas = Arguments.GetString("Datas").Deserialize<List<Core.ResourcesData.ActivityLogs.CategoryTypeFilter>>();
			}
		}

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
			var InflatedView = LayoutInflater.FromContext(Activity).Inflate(Resource.Layout.inputdialog_filterselection, null);

			mImgTitle = InflatedView.FindViewById<ImageView>(Resource.Id.FilterSelectionDialog_Icon);
			mTitleTextView = InflatedView.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.FilterSelectionDialog_Title);
			mRecyclerView = InflatedView.FindViewById<RecyclerView>(Resource.Id.FilterSelectionDialog_InputPanel_RecyclerView);
			mProgressBar = InflatedView.FindViewById<MILEZO.MOB.UI.Widget.MILEZOProgressBar>(Resource.Id.FilterSelectionDialog_ProgressBar);
			mButton1 = InflatedView.FindViewById<MILEZO.MOB.UI.Widget.Button>(Resource.Id.FilterSelectionDialog_Button1);
			mButton2 = InflatedView.FindViewById<MILEZO.MOB.UI.Widget.Button>(Resource.Id.FilterSelectionDialog_Button2);

			Initialize();

			builder.SetView(InflatedView);

			return builder.Create();
		}

		void Initialize()
		{
			if (mPositiveButtonText != null || mPositiveButtonTextResId != -1)
			{
				mButton1.Text = GetPositiveText(Activity);
				mButton1.Visibility = ViewStates.Visible;
			}
			else mButton1.Visibility = ViewStates.Gone;

			if (mNegativeButtonText != null || mNegativeButtonTextResId != -1)
			{
				mButton2.Text = GetNegativeText(Activity);
				mButton2.Visibility = ViewStates.Visible;
			}
			else mButton2.Visibility = ViewStates.Gone;

			// Uses the mDatas that OnCreate set, since OnCreate runs before OnCreateDialog.
			mAdapter = new FilterSelectionAdapter(mDatas);
			mRecyclerView.SetAdapter(mAdapter);
			mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));

			mRecyclerView.OffsetChildrenHorizontal(mScrollX);
			mRecyclerView.OffsetChildrenVertical(mScrollY);

			mRecyclerView.AddItemDecoration(new MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration.MILEZODividerItemDecoration(Activity, MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration.MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
		}

		public override void OnResume()
		{
			base.OnResume();

			UpdateUiTitleText();
			UpdateUiTitleImageResource();
			UpdateUiIsLoading();
			UpdateUiDatas();
			UpdateUiSelectedCategory();

			// Handlers are added here and removed in OnPause, so a paused dialog does not react to
			// taps and each resume subscribes once.
			mAdapter.ItemRowClicked += HandleOnItemRowClicked;
			mButton1.Click += Button1_Click;
			mButton2.Click += Button2_Click;
		}

		public override void OnPause()
		{
			base.OnPause();

			mAdapter.ItemRowClicked -= HandleOnItemRowClicked;
			mButton1.Click -= Button1_Click;
			mButton2.Click -= Button2_Click;
		}

		void HandleOnItemRowClicked(int position)
		{
			// The row position is cast straight to a filter, the reverse of
			// UpdateUiSelectedCategory. The listener receives the dialog and can read
			// SelectedCategory after this set.
			SelectedCategory = (Core.ResourcesData.ActivityLogs.CategoryTypeFilter)position;
			if (mListener != null) mListener.FilterSelectionDialogPositiveClick(this);
			Dismiss();
		}

		void Button1_Click(object sender, EventArgs e)
		{
			if (mListener != null) mListener.FilterSelectionDialogPositiveClick(this);
			Dismiss();
		}

		void Button2_Click(object sender, EventArgs e)
		{
			if (mListener != null) mListener.FilterSelectionDialogNegativeClick(this);
			Dismiss();
		}
	}
}
