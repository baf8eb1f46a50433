/*
 * Shows attachment thumbnails in a RecyclerView grid, one row layout per item of a CrudObjData
 * list. Each ItemHolder owns an image view that binding adds to its container and recycling
 * removes. Binding decodes the thumbnail asynchronously and throws the result away if the holder
 * has meanwhile been bound to another item. Taps on a row or its remove button are passed on as
 * adapter positions through ItemRowClicked and ItemRemoveClicked. Add, Insert, Delete and the two
 * UpdateData overloads change or replace the list and send the matching change notifications.
 */
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MILEZO.MOB.UI.Inputs
{
    /// <summary>
    /// Thumbnail grid for the attachment input. PhotoView is created lazily and attached to the
    /// container while bound, and detached on recycle.
    /// </summary>
    class AttachmentInputAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// There is only one row type, and GetItemViewType returns Row for every position.
        /// </summary>
        public enum ViewType
        {
            Row = 0
        }

        private class ItemHolder : RecyclerView.ViewHolder
        {
            /// <summary>
            /// Is true while PhotoView is a child of ContainerView. Initialize sets it and
            /// UnInitialize clears it.
            /// </summary>
            bool mIsInitialized = false;

            public ViewGroup ContainerView { get; private set; }
            public ImageView PhotoView { get; private set; }
            public ImageView SyncFailedView { get; private set; }
            public ImageView RemoveView { get; private set; }
            /// <summary>
            /// Set on bind and cleared on recycle. The async bind compares it with its own item to
            /// detect a rebind.
            /// </summary>
            public Data.Attachments.Attachment BoundData { get; set; }

            /// <summary>
            /// The callbacks get AdapterPosition as read at tap time, not at creation, so they stay
            /// correct after inserts and deletes.
            /// </summary>
            public ItemHolder(View view, Action<int> rowViewClicked, Action<int> removeViewClicked) : base(view)
            {
                ContainerView = view.FindViewById<ViewGroup>(Resource.Id.PhotoInput_Row_Container);
                SyncFailedView = view.FindViewById<ImageView>(Resource.Id.PhotoInput_Row_SyncFailed);
                RemoveView = view.FindViewById<ImageView>(Resource.Id.PhotoInput_Row_Remove);
                view.Click += (sender, e) =>
                {
					// Taps are ignored until a thumbnail has loaded. A negative AdapterPosition
					// means the holder is being removed or rebound.
					if (PhotoView.Drawable != null)
					{
						var pos = AdapterPosition;
						if (pos >= 0)
						{
							rowViewClicked(pos);
						}
					}
                };
                RemoveView.Click += (sender, e) =>
                {
                    var pos = AdapterPosition;
					if (pos >= 0)
					{
						removeViewClicked(pos);
					}
                };
            }

            /// <summary>
            /// The mIsInitialized flag stops the same PhotoView from being added twice. The view
            /// object is reused across rebinds.
            /// </summary>
            public void Initialize()
            {
                if (!mIsInitialized)
                {
                    mIsInitialized = true;
					if (PhotoView == null)
					{
						// Created once per holder. Later Initialize calls reuse this instance.
						PhotoView = new Android.Widget.ImageView(ContainerView.Context);
                        PhotoView.SetScaleType(ImageView.ScaleType.FitCenter);
						// On API levels below 21 this view is drawn on a software layer.
						if ((int)Build.VERSION.SdkInt < 21)
						{
							PhotoView.SetLayerType(LayerType.Software, null);
						}
					}
					// Runs again after every UnInitialize, which removed the view from the
					// container.
					ContainerView.AddView(PhotoView, new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
				}
			}
            public void UnInitialize()
            {
                if (mIsInitialized)
                {
					// The bitmap is handed to ImageHelper before the view is detached from the
					// container.
					ImageHelper.RecycleBitmap(PhotoView);
					ContainerView.RemoveView(PhotoView);
                    mIsInitialized = false;
                }
            }
        }

        private int mType;
        /// <summary>
        /// Stored and compared, but not used when computing ItemCount.
        /// </summary>
        private int mMax;
        /// <summary>
        /// Add, Insert, Delete and UpdateData(index, item) change this object itself. The Data
        /// setter and UpdateData(list) replace it.
        /// </summary>
        private Core.ResourcesData.CrudObjData<Data.Attachments.Attachment> mData;

		public event Action<int> ItemRowClicked;
        public event Action<int> ItemRemoveClicked;
        public event Action<int> PhotoInputRowClicked;
        public int Max
        {
            get { return mMax; }
            set
            {
                // Assigning the current value again is skipped, so it causes no full refresh.
                if (mMax != value)
                {
                    mMax = value;
                    NotifyDataSetChanged();
                }
            }
        }
        public Core.ResourcesData.CrudObjData<Data.Attachments.Attachment> Data
        {
            get { return mData; }
            set
            {
                // A full refresh happens only when a different value is assigned.
                if (mData != value)
                {
                    mData = value;
                    NotifyDataSetChanged();
                }
            }
        }
        public List<string> UploadFailedIds { get; set; }

        public AttachmentInputAdapter(Core.ResourcesData.CrudObjData<Data.Attachments.Attachment> data, int max, int type)
        {
            mData = data;
            mMax = max;
            mType = type;
            // Starts as an empty list so that the Contains call in OnBindViewHolder works before a
            // caller sets it. Setting it to null would make binding throw.
            UploadFailedIds = new List<string>();
        }

		public void Add(Data.Attachments.Attachment item)
		{
            // Appends at Count. For example, with 3 items the new one goes to position 3.
            int position = mData.Objects.Count;
			Insert(position, item);
		}
		public void Insert(int position, Data.Attachments.Attachment item)
		{
			mData.Insert(position, item);
			// Reports a single insertion, so only the affected rows are rebound rather than the
			// whole grid.
			NotifyItemInserted(position);
		}
		public void Delete(int position)
		{
			mData.Delete(position);
			// Later rows move up by one. Holders read AdapterPosition when tapped, so their clicks
			// follow the move.
			NotifyItemRemoved(position);
		}

		public override int GetItemViewType(int position)
		{
			return (int)ViewType.Row;
		}
		public override int ItemCount => mData.Objects.Count;

		/// <summary>
		/// async void: the decode finishes after binding, and the holder may have been rebound to
		/// another position by then.
		/// </summary>
		public override async void OnBindViewHolder(Android.Support.V7.Widget.RecyclerView.ViewHolder holder, int position)
		{
			var viewType = GetItemViewType(position);
			ItemHolder vh = holder as ItemHolder;
			switch ((ViewType)viewType)
			{
				case ViewType.Row:
                    var data = Data.Objects.ElementAt(position);
                    vh.BoundData = data;
                    vh.Initialize();
                    // Runs before the new decode starts, so the view's image from an earlier bind
                    // is passed to ImageHelper first.
                    ImageHelper.RecycleBitmap(vh.PhotoView);
                    // Both branches hide the remove button, so permission and type currently
                    // change nothing.
                    if (mType == 1 && MILEZO.MOB.Data.Permissions.MilezoPermissionUtil.HasPermission(MILEZO.MOB.Data.Permissions.MilezoPermissionUtil.WRITE_ATTACHMENT))
                    {
                        vh.RemoveView.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        vh.RemoveView.Visibility = ViewStates.Gone;
                    }
                    // The failure marker shows only when the item's Id is in UploadFailedIds. For
                    // example, ids ["a"] mark only the row whose Id is "a".
                    if (UploadFailedIds.Contains(data.Id))
                    {
                        vh.SyncFailedView.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        vh.SyncFailedView.Visibility = ViewStates.Gone;
                    }

                    // If neither file exists, the image is cleared so that no thumbnail from an
                    // earlier item remains.
                    if (File.Exists(data.LocalFilePath) || File.Exists(data.TemporaryFilePath))
					{
						Bitmap bitmap = null;
						if (!string.IsNullOrEmpty(data.TemporaryFilePath))
						{
							// Thumbnails are decoded at 256x256, with the temporary file preferred
							// and the local file as fallback.
							bitmap = await ImageHelper.GetThumbnailBitmap(data.TemporaryFilePath, 256, 256);
						}
						// Falls back to the local file when the temporary path is empty or its
						// decode returned null.
						if (bitmap == null && !string.IsNullOrEmpty(data.LocalFilePath))
						{
							bitmap = await ImageHelper.GetThumbnailBitmap(data.LocalFilePath, 256, 256);
						}

						// During the awaits the holder may have been bound to another item, or
						// recycled with BoundData set to null. In both cases this bitmap is not
						// shown.
						if (vh.BoundData != data)
						{
							return;
						}
						vh.PhotoView.SetImageBitmap(bitmap);
					}
					else
					{
						vh.PhotoView.SetImageDrawable(null);
					}

					break;
			}
		}

		public override Android.Support.V7.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			View view; RecyclerView.ViewHolder vh;
			switch ((ViewType)viewType)
			{
				case ViewType.Row:
					view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.inputfragment_photo_row, parent, false);
					// Holders call the private handlers, which raise the public events only when
					// they have subscribers.
					vh = new ItemHolder(view, RowView_Clicked, RemoveRowView_Clicked);
					break;
				default:
					view = null; vh = null;
					break;
			}
			return vh;
		}
		/// <summary>
		/// Unbinding recycles the bitmap and detaches PhotoView. The next bind calls Initialize
		/// again.
		/// </summary>
		public override void OnViewRecycled(Java.Lang.Object holder)
		{
			ItemHolder vh = holder as ItemHolder;
            // Cleared first so that a decode still pending for this holder sees a mismatch and
            // drops its bitmap.
            vh.BoundData = null;
            vh.UnInitialize();
			base.OnViewRecycled(holder);
		}

		private void RowView_Clicked(int position)
		{
			ItemRowClicked?.Invoke(position);
		}
        private void PhotoInputRowView_Clicked(int position)
        {
            PhotoInputRowClicked?.Invoke(position);
        }
        private void RemoveRowView_Clicked(int position)
		{
			ItemRemoveClicked?.Invoke(position);
		}
		/// <summary>
		/// Out-of-range indexes are ignored.
		/// </summary>
		public void UpdateData(int index, Data.Attachments.Attachment data)
		{
			// For example, with 4 items an index of 4 or -1 does nothing.
			if (index >= 0 && index < mData.Objects.Count)
			{
				mData.Objects[index] = data;
				NotifyItemChanged(index);
			}
		}

		/// <summary>
		/// Replaces the list, refreshes shared indexes and reports removed or inserted rows.
		/// </summary>
		public void UpdateData(Core.ResourcesData.CrudObjData<Data.Attachments.Attachment> data)
		{
			// The old count must be read before mData is replaced, because it decides which
			// notifications are sent.
			int oldCount = mData.Objects.Count;
			mData = data;

			int newCount = mData.Objects.Count;
			// Example: old 5 and new 3 marks rows 0 to 2 as changed, then calls
			// NotifyItemRangeRemoved(3, 2). Old 2 and new 4 marks rows 0 and 1 as changed, then
			// calls NotifyItemRangeInserted(2, 2).
			for (int i = 0; i < Math.Min(oldCount, newCount); i++)
			{
				NotifyItemChanged(i);
			}
			if (oldCount > newCount)
			{
				NotifyItemRangeRemoved(newCount, oldCount - newCount);
			}
			else if (newCount > oldCount)
			{
				NotifyItemRangeInserted(oldCount, newCount - oldCount);
			}
		}
	}
}
