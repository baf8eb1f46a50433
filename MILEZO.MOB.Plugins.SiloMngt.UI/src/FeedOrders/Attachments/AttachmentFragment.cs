/*
 * Shows an order's attachments in a vertical list and opens a tapped attachment's URL through a
 * view intent. The order id comes from the fragment arguments on first start, or from saved state
 * after that. On every resume the controller loads the attachments, and the loading flag toggles
 * the progress bar while the request runs. The IsLoading and Data setters push their changes to
 * the views on the UI thread, but only while the fragment is resumed. The row click handler is
 * attached in OnResume and detached in OnPause, where pending controller requests are also
 * cancelled.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;

using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using Android.Widget;
using Android.Views.InputMethods;
using Android.Content;
using Android.Net;

using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.Attachments
{
	public class AttachmentFragment : ActionBarFragment
	{
		private RecyclerView mRecyclerView;
		private MILEZOProgressBar mProgressBar;
		private MILEZO.MOB.UI.Widget.TextView mNoDataTextView;

		private AttachmentController mController;
		private AttachmentAdapter mAdapter;

		/// <summary>
		/// Stays -1 until OnSaveInstanceState reads the list's real scroll offsets.
		/// </summary>
		private int mScrollX = -1;
		private int mScrollY = -1;

		private string mOrderId;

		private bool mIsLoading;
		public bool IsLoading
		{
			get
			{
				return mIsLoading;
			}
			set
			{
				// Setting the same value again skips the UI update.
				if (mIsLoading != value)
				{
					mIsLoading = value;
					UpdateUiIsLoading();
				}
			}
		}

		private List<AttachmentViewModel> mData;
		public List<AttachmentViewModel> Data
		{
			get
			{
				return mData;
			}
			set
			{
				// Reference comparison: assigning the same list instance again, even after
				// changing it in place, does not refresh the views.
				if (mData != value)
				{
					mData = value;
					UpdateUiData();
				}
			}
		}

		private void UpdateUiIsLoading()
		{
			RunOnUiThread(() =>
			{
				// OnCreate sets these properties before OnCreateView has found the views, so the
				// check keeps updates away from views that are still null.
				if (IsResumed)
				{
					mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
				}
			});
		}

		private void UpdateUiData()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					if (mAdapter != null)
					{
						mAdapter.Datas = mData;
					}

					// The empty-state text shows for a null or empty list; with 3 items it is
					// hidden.
					mNoDataTextView.Visibility = (mData != null && mData.Count > 0) ? ViewStates.Gone : ViewStates.Visible;
				}
			});
		}

		public static AttachmentFragment NewInstance(string orderId)
		{
			var args = new Bundle();
			// This key must match the one read in OnCreate.
			args.PutString("mOrderId", orderId);

            var fragment = new AttachmentFragment();
			fragment.Arguments = args;

			return fragment;
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			if (mRecyclerView != null)
			{
				// Offsets are read from the list only while its view exists; otherwise the stored
				// values are written again.
				mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
				mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
			}
			outState.PutInt("mScrollX", mScrollX);
			outState.PutInt("mScrollY", mScrollY);

			outState.PutString("mOrderId", mOrderId);
			outState.PutBoolean("IsLoading", IsLoading);
			// The controller turns the list into a string here, and RestoreInstanceState turns it
			// back in OnCreate.
			outState.PutString("Data", mController.SaveInstanceState(Data));
		}
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// The controller must be resolved before state is restored, because restoring Data
			// goes through it.
			mController = AppState.Instance.Container.GetInstance<AttachmentController>();
            ActionBarTitle = mController.Title;

			if (savedInstanceState != null)
			{
				mScrollX = savedInstanceState.GetInt("mScrollX");
				mScrollY = savedInstanceState.GetInt("mScrollY");
				mOrderId = savedInstanceState.GetString("mOrderId");
				IsLoading = savedInstanceState.GetBoolean("IsLoading");
				Data = mController.RestoreInstanceState(savedInstanceState.GetString("Data"));
			}
			else
			{
				mOrderId = Arguments.GetString("mOrderId");
				// Starting with an empty list gives the adapter a non-null list until the load in
				// OnResume fills it.
				Data = new List<AttachmentViewModel>();
			}
		}
		public override void OnDestroy()
		{
			base.OnDestroy();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var rootView = inflater.Inflate(Resource.Layout.fragment_attachment, null);

			mRecyclerView = rootView.FindViewById<RecyclerView>(Resource.Id.attachment_recyclerview);
            mProgressBar = rootView.FindViewById<MILEZOProgressBar>(Resource.Id.attachment_progressbar);
			mNoDataTextView = rootView.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.attachment_NoData);
			mNoDataTextView.Text = Strings.No_Data_Available;

			mAdapter = new AttachmentAdapter(mData);
			mRecyclerView.SetAdapter(mAdapter);
			mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, (int)Orientation.Vertical, false));
			mRecyclerView.OffsetChildrenHorizontal(mScrollX);
			mRecyclerView.OffsetChildrenVertical(mScrollY);
			mRecyclerView.AddItemDecoration(new DividerItemHeaderNoDecoration(Activity, DividerItemHeaderNoDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

			HasOptionsMenu = true;

			return rootView;
		}
		public override void OnDestroyView()
		{
			base.OnDestroyView();
		}

		public override async void OnResume()
		{
			base.OnResume();

			// Subscribing here and unsubscribing in OnPause keeps exactly one handler attached per
			// resume.
			mAdapter.ItemRowClicked += HandleOnRowClicked;

			IsLoading = true;
			// HandleGetData replaces Data only on success.
			var getData = await mController.GetAttachmentData(mOrderId);
			HandleGetData(getData);
			IsLoading = false;

			// Refreshes both views directly, since the setters skip the UI when a value is
			// unchanged.
			UpdateUiIsLoading();
			UpdateUiData();
		}
		public override void OnPause()
		{
			base.OnPause();

			mController.CancelAllRequests();

			mAdapter.ItemRowClicked -= HandleOnRowClicked;
		}

		private void HandleOnRowClicked(int position)
		{
			// Position indexes the same list that was handed to the adapter.
			var data = Data[position];
			var uri = Android.Net.Uri.Parse(data.Url);
			Intent intent = new Intent(Intent.ActionView, uri);
			this.Context.StartActivity(intent);
		}

		private void HandleGetData(MilezoEventArgs<List<AttachmentViewModel>> e)
		{
			switch (e.State)
			{
				case ResultState.Success:
					Data = e.Data;
					break;
				case ResultState.Error:
					// On error the alert shows and Data keeps its previous list.
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
					break;
			}
		}
	}
}
