/*
 * Dialog fragment that lets the user pick one feed supplier id from a list loaded through
 * FeedSupplierSelectionController, and reports the choice to the target fragment through
 * IObjectInputDialogListener. The selected id, position and resource id come from the argument
 * Bundle built by CreateArgument or NewInstance, or from saved state when the fragment is
 * re-created. OnCreateDialog builds the views and the adapter. OnResume pushes the current state
 * to the UI, subscribes the click handlers and loads the list asynchronously, and OnPause
 * unsubscribes the handlers. The IsLoading, Objects and SelectedId setters queue UI updates that
 * apply only while the fragment is resumed, so OnResume repeats them to show any change made in
 * between.
 */
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Inputs;
using MILEZO.MOB.Plugins.MasterData.UI.Detail.Edit;
using MILEZO.MOB.UI.Widget;
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Plugins.MasterData.Core.Resources;
using MILEZO.MOB.Plugins.MasterData.Core.Selection;
using MOB.Common.Data;
using Button = MILEZO.MOB.UI.Widget.Button;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.MasterData.UI
{
	public class FeedSupplierInputDialog : BaseDialogFragment
	{
		/// <summary>
		/// The same keys serve for the creation arguments and for the saved instance state.
		/// </summary>
		protected static readonly string PARAMS_POSITION = "Position";
		protected static readonly string PARAMS_SELECTED_ID = "SelectedId";
		protected static readonly string PARAMS_RESOURCE_ID = "ResourceId";

		private IObjectInputDialogListener mListener;
		private TextView mTitleTextView;
		private ImageView mTitleImage;
		private RecyclerView mRecyclerView;
		private Button mButton1, mButton2;
		private MILEZOProgressBar mProgressBar;
		protected IObjectSelectionController mController;
		private FeedSupplierInputAdapter mAdapter;

		/// <summary>
		/// Caller-supplied index that is returned unchanged in the listener callbacks, so the
		/// caller knows which input field the answer belongs to.
		/// </summary>
		protected int Position { get; set; }
		protected string mResourceId;

		private bool mIsLoading;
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
		public List<ObjectSelectionRefObjData> Objects
		{
			get => mObjects;
			protected set
			{
				// A new list changes both the rows and the selected row's index, so both updates
				// run.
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

		protected void UpdateUiTitleText()
		{
			RunOnUiThread(() =>
			{
				// Views are touched only while resumed; OnResume repeats each of these updates, so
				// nothing queued earlier is lost.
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
					// -1 means no title image, and in that case the icon is hidden.
					if (mTitleImageResource != -1)
					{
						mTitleImage.Visibility = ViewStates.Visible;
						mTitleImage.SetImageResource(mTitleImageResource);
					}
					else
						mTitleImage.Visibility = ViewStates.Gone;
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

		private void UpdateUiDatas()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					// Copies the loaded objects into the adapter's own list and then redraws every
					// row.
					mAdapter.Datas.Clear();
					mAdapter.Datas.AddRange(Objects);
					mAdapter.NotifyDataSetChanged();
				}
			});
		}

		private void UpdateUiSelectedId()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					// Find the position
					int pos = -1;
					if (mObjects != null)
					{
						// FindIndex gives -1 when no object matches SelectedId, and the adapter
						// treats -1 as no selection.
						pos = mObjects.FindIndex(obj => obj.Id == SelectedId);
					}

					if (mAdapter != null)
					{
						mAdapter.Value = pos;
					}

					if (mRecyclerView != null)
					{
						mRecyclerView.ScrollToPosition(pos);
					}
				}
			});
		}

		/// <summary>
		/// new hides the base class's CreateArgument, which has a different parameter list.
		/// </summary>
		public new static Bundle CreateArgument(string selectedId, string resourceId, int position, string titleText, string positiveButtonText, string negativeButtonText)
		{
			return AppendArgument(new Bundle(), selectedId, resourceId, position, titleText, positiveButtonText, negativeButtonText);
		}

		public static Bundle AppendArgument(Bundle bundle, string selectedId, string resourceId, int position, string titleText, string positiveButtonText, string negativeButtonText)
		{
			bundle.PutInt(PARAMS_POSITION, position);
			bundle.PutString(PARAMS_SELECTED_ID, selectedId);
			bundle.PutString(PARAMS_RESOURCE_ID, resourceId);
			// The base class adds the title and button texts; its last argument is passed as null.
			return BaseDialogFragment.AppendArgument(bundle, titleText, positiveButtonText, negativeButtonText, null);
		}

		public static FeedSupplierInputDialog NewInstance(ITypeObjectObjProperty prop, int position, string positiveButtonText, string negativeButtonText)
		{
			var fragment = new FeedSupplierInputDialog();
			// The property's current value becomes the preselected id, and its metadata display
			// name becomes the dialog title.
			fragment.Arguments = CreateArgument(prop.Value, prop.ResourceId, position, prop.Metadata.DisplayName, positiveButtonText, negativeButtonText);
			return fragment;
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			outState.PutInt(PARAMS_POSITION, Position);
			outState.PutString(PARAMS_SELECTED_ID, SelectedId);
			outState.PutString(PARAMS_RESOURCE_ID, mResourceId);
			// Offsets are read only when the list exists; otherwise the values already held (-1 by
			// default, or the restored ones) are saved.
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
			mController = AppState.Instance.Container.GetInstance<FeedSupplierSelectionController>();
			// The target fragment must implement IObjectInputDialogListener, or this cast throws
			// InvalidCastException.
			mListener = (IObjectInputDialogListener)TargetFragment;

			// Starts as an empty list so the adapter created in OnCreateDialog has data before the
			// load finishes.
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

		private int mScrollX = -1;
		private int mScrollY = -1;

		public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			var builder = new AlertDialog.Builder(Activity);
			var view = LayoutInflater.FromContext(Activity).Inflate(Resource.Layout.inputdialog_object, null, false);

			mTitleImage = view.FindViewById<ImageView>(Resource.Id.ObjectInputDialog_Icon);
			mTitleTextView = view.FindViewById<TextView>(Resource.Id.ObjectInputDialog_Title);
			mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.ObjectInputDialog_InputPanel_RecyclerView);
			mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.ObjectInputDialog_ProgressBar);
			mButton1 = view.FindViewById<Button>(Resource.Id.ObjectInputDialog_Button1);
			mButton2 = view.FindViewById<Button>(Resource.Id.ObjectInputDialog_Button2);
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

			mAdapter = new FeedSupplierInputAdapter(mObjects);
			mRecyclerView.SetAdapter(mAdapter);
			mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
			// Applies the scroll offsets saved in OnSaveInstanceState to the freshly created list.
			mRecyclerView.OffsetChildrenHorizontal(mScrollX);
			mRecyclerView.OffsetChildrenVertical(mScrollY);

			builder.SetView(view);
			return builder.Create();
		}

		/// <summary>
		/// async void: the base call, UI refresh and subscriptions run synchronously, and
		/// HandleGetData runs after the controller's task completes.
		/// </summary>
		public override async void OnResume()
		{
			base.OnResume();

			// Update ui
			UpdateUiTitleText();
			UpdateUiTitleImageResource();
			UpdateUiIsLoading();
			UpdateUiDatas();
			UpdateUiSelectedId();

			// Controller
			mAdapter.IsAllowAddNew = mController.CanCreate;
			mAdapter.ItemRowClicked += Adapter_ItemClicked;
			mAdapter.AddNewFeedSupplierClicked += AddNewFeedSupplier_Click;
			mAdapter.AddNewFeedSupplierConnectedClicked += AddNewFeedSupplierConnected_Click;

			// Data
			mButton1.Click += Button1_Click;
			mButton2.Click += Button2_Click;
			// The list reloads on every resume, including the return from the detail screen that
			// the add-new rows open.
			IsLoading = true;
			MilezoEventArgs<List<ObjectSelectionRefObjData>> args = await mController.GetObjSelectionRefObjData();
			HandleGetData(args);
			IsLoading = false;
		}

		public override void OnPause()
		{
			base.OnPause();

			mAdapter.ItemRowClicked -= Adapter_ItemClicked;
			mAdapter.AddNewFeedSupplierClicked -= AddNewFeedSupplier_Click;
			mAdapter.AddNewFeedSupplierConnectedClicked -= AddNewFeedSupplierConnected_Click;
			mButton1.Click -= Button1_Click;
			mButton2.Click -= Button2_Click;
		}

		/// <summary>
		/// Only Row-type clicks reach here, so the position indexes mObjects. Picking a row reports
		/// it at once and closes the dialog.
		/// </summary>
		private void Adapter_ItemClicked(int position)
		{
			ObjectSelectionRefObjData obj = mObjects[position];
			SelectedId = obj.Id;
			mListener.ObjectInputDialogPositiveClick(Position, SelectedId);
			Dismiss();
		}

		private void AddNewFeedSupplier_Click(object sender, EventArgs e)
		{
			// Opens the detail screen for the resource id string; the dialog stays, and its next
			// OnResume reloads the list.
			Intent intent = new Intent(Activity, typeof(MasterDataDetailActivity));
			intent.PutExtra(MasterDataDetailActivity.BUNDLE_RESOURCE_ID, "masterdata/feedsuppliers");
			StartActivity(intent);
		}

        private void AddNewFeedSupplierConnected_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(Activity, typeof(MasterDataDetailActivity));
            intent.PutExtra(MasterDataDetailActivity.BUNDLE_RESOURCE_ID, "masterdata/fmfeedsuppliers");
            StartActivity(intent);
        }

        private void Button1_Click(object sender, EventArgs e)
		{
			// Reports the current SelectedId, which can still be the preselected value or null.
			mListener.ObjectInputDialogPositiveClick(Position, SelectedId);
			Dismiss();
		}

		private void Button2_Click(object sender, EventArgs e)
		{
			mListener.ObjectInputDialogNegativeClick(Position);
			Dismiss();
		}

		/// <summary>
		/// States other than Success and Error are ignored. An error alert is shown only when the
		/// parent fragment is a BaseFragment.
		/// </summary>
		private void HandleGetData(MilezoEventArgs<List<ObjectSelectionRefObjData>> args)
		{
			switch (args.State)
			{
				case ResultState.Success:
					Objects = args.Data;
					break;
				case ResultState.Error:
					var parent = ParentFragment as BaseFragment;
					if (parent != null)
					{
						parent.CreateAndShowAlert(Strings.App_Error_Title, args.ErrData.Message, Strings.App_OK);
					}

					break;
			}
		}
		
	}
}
