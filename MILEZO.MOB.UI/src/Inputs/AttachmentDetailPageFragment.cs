/*
 * Shows one attachment image full screen, with an upload-failed icon and message laid over it.
 * Values are set through NewInstance's object initializer or restored from saved state in
 * OnCreate. Each setter posts a UI update that acts only while the fragment is resumed, and
 * OnResume reapplies all three. OnStart adds a fresh ImageView to the container and OnStop
 * recycles its bitmap and removes it, so a decoded image is held only between start and stop.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using System;

namespace MILEZO.MOB.UI.Inputs
{
	public class AttachmentDetailPageFragment : BaseFragment
	{
		private ViewGroup mContainer;
		private ImageView mImageView;
		private ImageView mImageSyncFailed;
		private TextView mTxtSyncFailedMessage;
		/// <summary>
		/// The display size in pixels, read in OnCreate and passed as the target size when decoding
		/// bitmaps.
		/// </summary>
		private int mWidth;
		private int mHeight;
		private Data.Attachments.Attachment mData;
		private bool mIsUploadFailed;
		private string mUploadFailedMessage;

		public Data.Attachments.Attachment Data
		{
			get { return mData; }
			set
			{
				if (mData != value)
				{
					mData = value;
					UpdateUiData();
				}
			}
		}
		/// <summary>
		/// This is a plain property with no UI update. It is only carried through saved state.
		/// </summary>
		public int Position { get; set; }
		public bool IsUploadFailed
		{
			get { return mIsUploadFailed; }
			set
			{
				if (mIsUploadFailed != value)
				{
					mIsUploadFailed = value;
					UpdateUiIsUploadFailed();
				}
			}
		}
		public string UploadFailedMessage
		{
			get { return mUploadFailedMessage; }
			set
			{
				if (mUploadFailedMessage != value)
				{
					mUploadFailedMessage = value;
					UpdateUiUploadFailedMessage();
				}
			}
		}


		void UpdateUiData()
		{
			RunOnUiThread(async () =>
			{
				if (IsResumed)
				{
					Bitmap bitmap = null;
					if (Data != null)
					{
						// At least one of the two files must exist. The temporary path is decoded
						// first, and the local path is used only when that decode yields null.
						if (System.IO.File.Exists(Data.LocalFilePath) || System.IO.File.Exists(Data.TemporaryFilePath))
						{
							if (!string.IsNullOrEmpty(Data.TemporaryFilePath))
							{
								bitmap = await ImageHelper.GetDisplayBitmap(Data.TemporaryFilePath, mWidth, mHeight);
							}
							if (bitmap == null && !string.IsNullOrEmpty(Data.LocalFilePath))
							{
								bitmap = await ImageHelper.GetDisplayBitmap(Data.LocalFilePath, mWidth, mHeight);
							}
						}

						// The previous bitmap is recycled before the new one is set. If neither
						// file exists, bitmap is null and the image is cleared. If Data is null,
						// the view is left unchanged.
						ImageHelper.RecycleBitmap(mImageView);
						mImageView.SetImageBitmap(bitmap);
					}
				}
			});
		}
		void UpdateUiIsUploadFailed()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					mImageSyncFailed.Visibility = IsUploadFailed ? ViewStates.Visible : ViewStates.Gone;
				}
			});
		}
		void UpdateUiUploadFailedMessage()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					mTxtSyncFailedMessage.Text = UploadFailedMessage;
				}
			});
		}

		public static AttachmentDetailPageFragment NewInstance(Data.Attachments.Attachment data, int position, bool uploadFailed, string uploadFailedMessage)
		{
			// The initializer only stores the values. The updates they trigger do nothing until
			// the fragment is resumed. The values are not placed in Arguments, so after recreation
			// they come only from saved state.
			AttachmentDetailPageFragment f = new AttachmentDetailPageFragment
			{
				Data = data,
				Position = position,
				IsUploadFailed = uploadFailed,
				UploadFailedMessage = uploadFailedMessage
			};
			return f;
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			outState.PutInt("Position", Position);
			outState.PutString("Data", Data.Serialize());
			outState.PutBoolean("IsUploadFailed", IsUploadFailed);
			outState.PutString("UploadFailedMessage", UploadFailedMessage);
		}
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			if (savedInstanceState != null)
			{
				Position = savedInstanceState.GetInt("Position");
				Data = savedInstanceState.GetString("Data").Deserialize<Data.Attachments.Attachment>();
				IsUploadFailed = savedInstanceState.GetBoolean("IsUploadFailed");
				UploadFailedMessage = savedInstanceState.GetString("UploadFailedMessage");
			}
			// The screen size is read on every create, so a rotation gives new decode dimensions.
			Android.Util.DisplayMetrics display = new Android.Util.DisplayMetrics();
			Activity.WindowManager.DefaultDisplay.GetMetrics(display);
			mHeight = display.HeightPixels;
			mWidth = display.WidthPixels;
		}
		public override void OnDestroy()
		{
			base.OnDestroy();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.inputfragment_photo_detail_page, null);
			mContainer = view.FindViewById<ViewGroup>(Resource.Id.PhotoDetailPageInput_Container);
			mImageSyncFailed = view.FindViewById<ImageView>(Resource.Id.PhotoDetailPageInput_SyncFailed);
			mTxtSyncFailedMessage = view.FindViewById<TextView>(Resource.Id.PhotoDetailPageInput_SyncFailedMessage);
			return view;
		}
		public override void OnDestroyView()
		{
			base.OnDestroyView();
		}

		public override void OnStart()
		{
			base.OnStart();
			mImageView = new ImageView(mContainer.Context);
			if ((int)Build.VERSION.SdkInt < 21)
			{
				// On API levels below 21, the image view is drawn with a software layer.
				mImageView.SetLayerType(LayerType.Software, null);
			}
			mContainer.AddView(mImageView, new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
			// A newly added view draws on top, so the icon and message must be raised above the
			// image again.
			mImageSyncFailed.BringToFront();
			mTxtSyncFailedMessage.BringToFront();
		}
		public override void OnStop()
		{
			base.OnStop();
			ImageHelper.RecycleBitmap(mImageView);
			mContainer.RemoveView(mImageView);
			// Asks the runtime to collect right after the bitmap is recycled and its view removed.
			System.GC.Collect();
		}

		public override void OnResume()
		{
			base.OnResume();
			// OnStart has already created mImageView, so UpdateUiData can draw into it here.
			UpdateUiData();
			UpdateUiIsUploadFailed();
			UpdateUiUploadFailedMessage();
		}
		public override void OnPause()
		{
			base.OnPause();
		}
	}
}
