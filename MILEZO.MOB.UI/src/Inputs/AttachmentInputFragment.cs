/*
 * Shows a grid of attachments. In edit mode, a user with attachment write permission can also add
 * images from the camera or gallery, remove items and save. State lives in fields that
 * OnSaveInstanceState writes to the bundle and OnCreate reads back; on first creation OnCreate
 * reads the NewInstance arguments, which use the same keys. OnResume wires controller and adapter
 * events, pushes the fields to the UI and, on first load with storage permission, asks the
 * controller for data; OnPause undoes that wiring. Adding an image runs ShowAttachOrCameraScreen,
 * then a permission request, InternalShowAttachOrCameraScreen and a chooser activity, and ends in
 * OnActivityResult inserting the new attachment at mWorkingPosition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using MILEZO.MOB.Core;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using System.Threading.Tasks;
using Android.Provider;
using Java.IO;
using Android.Database;
using Android.Runtime;
using MOB.Common;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Common;
using Android.Net;
using Android.Content.PM;
using Java.Lang;
using Android.Support.V7.Widget;
using Android.Support.V4.Content;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Helper;
using MOB.Common.Util;
using MILEZO.MOB.Common;
using MILEZO.MOB.Helper;
using System.IO;
using MILEZO.MOB.Core.Inputs;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data.Attachments;
using static Android.Manifest;
using static Android.Support.V4.Content.PermissionChecker;
using Android.Content.Res;
using Android.Util;
using MILEZO.MOB.Data.Permissions;

namespace MILEZO.MOB.UI.Inputs
{
	public class AttachmentInputFragment : ActionBarFragment
	{
		/// <summary>
		/// Implemented by the host context; OnAttach obtains it by casting, so a host that does not
		/// implement it receives no callbacks.
		/// </summary>
		public interface IAttachmentInputListener
		{
			// event handler
			void SaveClick(AttachmentInputFragment fragment, CrudObjData<Attachment> data);
			/// <summary>
			/// Raised when a captured or selected image could not be turned into an attachment.
			/// </summary>
			void OnAttachmentFailed();
			void ItemRowClick(int position);
		}

		// like AttachmentInput, 0 is actually no view because min attachment have to be 1
		public const int BUNDLE_TYPE_VIEW_ONLY = 1;
		/// <summary>
		/// Only this type shows the attach and save menu and handles its items.
		/// </summary>
		public const int BUNDLE_TYPE_EDIT = 2;
		//
		private const int TAKE_IMAGE_REQUEST_CODE = 1;
		//
		private int mScrollX = -1;
		/// <summary>
		/// Scroll offsets saved in OnSaveInstanceState and applied as child offsets in
		/// OnCreateView; both start at -1 before any save.
		/// </summary>
		private int mScrollY = -1;
		/// <summary>
		/// Maximum attachment count, handed to the adapter when the view is created.
		/// </summary>
		private int mMax = 1;
		/// <summary>
		/// Insert index for the image being captured or picked; set when the chooser starts and
		/// reset to -1 once the result is handled.
		/// </summary>
		private int mWorkingPosition = -1;
		/// <summary>
		/// Cleared only by a successful controller load, so OnResume keeps loading until one
		/// succeeds.
		/// </summary>
		private bool mIsFirstLoad = true;
		/// <summary>
		/// Position used when OnResume restarts a pending permission flow.
		/// </summary>
		private int mOnResumeShowAttachmentPosition = -1;
		private int mType = BUNDLE_TYPE_VIEW_ONLY;
		//
		private IMenuItem mMenuAttach;
		private IMenuItem mMenuDone;
		private MILEZOProgressBar mProgressBar;
		private RecyclerView mRecyclerView;
		private Widget.TextView mNoDataTextView;
		private AttachmentInputAdapter mAdapter;
		// useful when permission is granted but the activity result is being called from camera / photo browse
		// detect any failure and call OnAttachmentFailed accordingly
		// when user return to the fragment, attachment item will be refreshed to its original state
		private string mTempImageFile;
		//
		private bool mOnResumedPermissionCheck = false; // set this value true whenever permission related logic (requesting camera/storage) is happening
		//
		AttachmentInputController mController;
		IAttachmentInputListener mListener;
		private IInputOutputHelper mIoHelper;
		//
		private string mActionBarTitle;
		private bool mIsLoading;
		/// <summary>
		/// Ids whose upload failed; assigning through UploadFailedIds also hands the list to the
		/// adapter.
		/// </summary>
		List<string> mUploadFailedIds;
		/// <summary>
		/// Failure messages keyed by attachment Id, carried through the bundle as a serialized
		/// string.
		/// </summary>
		public Dictionary<string, string> UploadFailedMessage {get;set;}
		CrudObjData<Attachment> mData;

		/// <summary>
		/// No Live Data Update Here, View status maintain in Activity level 
		/// </summary>
		public override string ActionBarTitle => mActionBarTitle;

		/// <summary>
		/// These setters run their UI update only when the value changes, compared by reference for
		/// the list and data.
		/// </summary>
		public bool IsLoading { get { return mIsLoading; } set { if (mIsLoading != value) { mIsLoading = value; UpdateUiLoading(); } } }
		public List<string> UploadFailedIds { get { return mUploadFailedIds; } set { if (mUploadFailedIds != value) { mUploadFailedIds = value; UpdateUiUploadFailedIds(); } } }
		/// <summary>
		/// Replacing Data refreshes the adapter and the empty-state label; inserting into or
		/// deleting from the existing object does neither, so those paths refresh the label
		/// themselves.
		/// </summary>
		public CrudObjData<Attachment> Data { get { return mData; } set { if (mData != value) { mData = value; UpdateUiData(); UpdateUiNoDataMessage(); } } }
		// useful when detail fragment changes attachment state
		public int Type { get { return mType; } set { mType = value; } }
		/// <summary>
		/// Each UpdateUi method posts to the UI thread and does nothing unless the fragment is
		/// resumed; OnResume calls them again, so changes made while paused show up then.
		/// </summary>
		void UpdateUiLoading()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					// The progress bar shows while loading, and both menu items are disabled for
					// the same period.
					mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
					UpdateUiMenuAttach();
					UpdateUiMenuDone();
				}
			});
		}
		void UpdateUiUploadFailedIds()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed && mAdapter != null)
				{
					mAdapter.UploadFailedIds = mUploadFailedIds;
				}
			});
		}
		void UpdateUiData()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed && mAdapter != null)
				{
					mAdapter.Data = mData;
				}
			});
		}
		void UpdateUiMenuAttach()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed && mMenuAttach != null)
				{
					mMenuAttach.SetEnabled(!IsLoading);
				}
			});
		}
		void UpdateUiMenuDone()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed && mMenuDone != null)
				{
					mMenuDone.SetEnabled(!IsLoading);
				}
			});
		}
		void UpdateUiNoDataMessage()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					// The label shows when Data is null or has no objects.
					mNoDataTextView.Visibility = (mData != null && mData.Objects.Count > 0) ? ViewStates.Gone : ViewStates.Visible;
				}
			});
		}
		/**********
		 * 
		 * initialization
		 * 
		 */
		public static AttachmentInputFragment NewInstance(string title, List<string> uploadFailedIds, Dictionary<string, string> uploadFailedMessage, CrudObjData<Attachment> data, int maxAttachment, int type)
		{
			// Argument keys are the field names, the same keys OnSaveInstanceState writes, so
			// OnCreate reads either source the same way.
			AttachmentInputFragment fragment = new AttachmentInputFragment();
			Bundle args = new Bundle();
			args.PutString(nameof(mActionBarTitle), title);
			args.PutStringArrayList(nameof(mUploadFailedIds), uploadFailedIds);
			// The dictionary and the data are stored as serialized strings and deserialized back
			// in OnCreate.
			args.PutString("mUploadFailedMessage", uploadFailedMessage.Serialize());
			args.PutString(nameof(Data), data.Serialize());
			args.PutInt(nameof(mMax), maxAttachment);
			args.PutInt(nameof(mType), type);
			fragment.Arguments = args;
			return fragment;
		}
		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			if (mRecyclerView != null)
			{
				// Offsets are read only while the view exists; otherwise the last saved values are
				// written again.
				mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
				mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
			}
			outState.PutInt(nameof(mScrollX), mScrollX);
			outState.PutInt(nameof(mScrollY), mScrollY);
			outState.PutBoolean(nameof(IsLoading), IsLoading);
			outState.PutString(nameof(mActionBarTitle), mActionBarTitle);
			outState.PutStringArrayList(nameof(mUploadFailedIds), mUploadFailedIds);
			outState.PutString("mUploadFailedMessage", UploadFailedMessage.Serialize());
			outState.PutString(nameof(Data), Data.Serialize());
			outState.PutInt(nameof(mMax), mMax);
			outState.PutInt(nameof(mType), mType);
			outState.PutInt(nameof(mWorkingPosition), mWorkingPosition);
			outState.PutString(nameof(mTempImageFile), mTempImageFile);
			outState.PutBoolean(nameof(mIsFirstLoad), mIsFirstLoad);
			outState.PutBoolean(nameof(mOnResumedPermissionCheck), mOnResumedPermissionCheck);
			outState.PutInt(nameof(mOnResumeShowAttachmentPosition), mOnResumeShowAttachmentPosition);
		}
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// components setup
			mController = AppState.Instance.Container.GetInstance<AttachmentInputController>();
			mIoHelper = AppState.Instance.Container.GetInstance<IInputOutputHelper>();
			if (savedInstanceState != null)
			{
				// recreated when obtain from the onsaveinstance state
				mScrollX = savedInstanceState.GetInt(nameof(mScrollX));
				mScrollY = savedInstanceState.GetInt(nameof(mScrollY));
				// A load in progress is not restored, so IsLoading restarts as false; its UI
				// update has no effect here because the fragment is not yet resumed.
				IsLoading = false;
				mActionBarTitle = (string)savedInstanceState.GetString(nameof(mActionBarTitle));
				mUploadFailedIds = new List<string>(savedInstanceState.GetStringArrayList(nameof(mUploadFailedIds)));
				UploadFailedMessage = savedInstanceState.GetString("mUploadFailedMessage").Deserialize<Dictionary<string, string>>();
				// Going through the Data property runs UpdateUiData and UpdateUiNoDataMessage,
				// which also wait for resume.
				Data = savedInstanceState.GetString(nameof(Data)).Deserialize<CrudObjData<Attachment>>();
				mMax = savedInstanceState.GetInt(nameof(mMax));
				mType = savedInstanceState.GetInt(nameof(mType));
				mWorkingPosition = savedInstanceState.GetInt(nameof(mWorkingPosition));
				mTempImageFile = savedInstanceState.GetString(nameof(mTempImageFile));
				mIsFirstLoad = savedInstanceState.GetBoolean(nameof(mIsFirstLoad));
				mOnResumedPermissionCheck = savedInstanceState.GetBoolean(nameof(mOnResumedPermissionCheck));
				mOnResumeShowAttachmentPosition = savedInstanceState.GetInt(nameof(mOnResumeShowAttachmentPosition));
			}
			else
			{
				// initialized when come from first time sign
				mActionBarTitle = Arguments.GetString(nameof(mActionBarTitle));
				mUploadFailedIds = new List<string>(this.Arguments.GetStringArrayList(nameof(mUploadFailedIds)));
				UploadFailedMessage = Arguments.GetString("mUploadFailedMessage").Deserialize<Dictionary<string, string>>();
				Data = Arguments.GetString(nameof(Data)).Deserialize<CrudObjData<Attachment>>();
				mMax = Arguments.GetInt(nameof(mMax));
				mType = Arguments.GetInt(nameof(mType));
			}
			// Requests storage read permission on every creation with no granted action; OnResume
			// loads data only once this permission is held.
			var permissions = new string[] { Android.Manifest.Permission.ReadExternalStorage };
			RequestPermissionAndExecute(permissions, Core.Resources.Strings.Attachment_Permission_Storage_ContinueDescription, Core.Resources.Strings.Attachment_Permission_Storage_SettingDescription, null);
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
		}

		public override void OnAttach(Context context)
		{
			base.OnAttach(context);
			// Null when the host does not implement the listener; every use checks for that.
			mListener = context as IAttachmentInputListener;
		}
		public override void OnDetach()
		{
			base.OnDetach();
			mListener = null;
		}
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// Inflate the layout for this fragment
			var view = inflater.Inflate(Resource.Layout.inputfragment_photo, null);
			mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.PhotoInput_ProgressBar);
			mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.PhotoInput_RecyclerView);
			mNoDataTextView = view.FindViewById<Widget.TextView>(Resource.Id.PhotoInput_NoData);
			mNoDataTextView.Text = Core.Resources.Strings.No_Data_Available;
			// Recycle View Adapter
			mAdapter = new AttachmentInputAdapter(Data, mMax, mType);
			mRecyclerView.SetAdapter(mAdapter);
			DisplayMetrics outMetrics = new DisplayMetrics();
			Activity.WindowManager.DefaultDisplay.GetMetrics(outMetrics);
			// 2 dp of item spacing, converted to pixels for this display.
			var itemOffset = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 2, outMetrics);
			var itemSize = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, AppConstants.ESTIMATED_DENSITY_INDEPENDENT_SIZE, outMetrics);
			// Column count is the screen width divided by the estimated item size, rounded down;
			// for example 1080 px with 360 px items gives 3 columns.
			var nums = GetNoOfColumn(outMetrics.WidthPixels, itemSize);
			// Recycle View Layout Manager
			var rvLayoutManager = new GridLayoutManager(this.Context, nums, GridLayoutManager.Vertical, false);
			mRecyclerView.SetLayoutManager(rvLayoutManager);
			mRecyclerView.AddItemDecoration(new SpacingItemDecoration(itemOffset, 0, 0, 0, 0));
			// Shifts the children by the saved offsets, which are -1 on a first creation.
			mRecyclerView.OffsetChildrenHorizontal(mScrollX);
			mRecyclerView.OffsetChildrenVertical(mScrollY);
			// position back to position
			// activate options menu
			rvLayoutManager.RecycleChildrenOnDetach = true;
			HasOptionsMenu = true;
			return view;
		}
		public override void OnDestroyView()
		{
			base.OnDestroyView();
		}
		public override void OnStart()
		{
			base.OnStart();
		}
		public override void OnStop()
		{
			base.OnStop();
			GC.Collect();
		}
		public override async void OnResume()
		{
			base.OnResume();
			//
			mController.DataUpdated += Controller_DataUpdated;
			mAdapter.ItemRowClicked += HandleAdapterItemRowClicked;
			mAdapter.ItemRemoveClicked += HandleAdapterItemRemoveClicked;
			//
			UpdateUiLoading();
			UpdateUiUploadFailedIds();
			UpdateUiData();
			UpdateUiNoDataMessage();
			// get data
			if (mIsFirstLoad && PermissionChecker.CheckSelfPermission(Activity, Android.Manifest.Permission.ReadExternalStorage) == PermissionChecker.PermissionGranted)
			{
				IsLoading = true;
				// Sends the current data and failed Ids to the controller; HandleOnData replaces
				// both with the result.
				var result = await mController.GetData(Data, mUploadFailedIds);
				HandleOnData(result);
				IsLoading = false;
			}
			// A permission flow that paused the fragment left this flag set, so the chooser flow
			// starts again.
			if (mOnResumedPermissionCheck)
			{
				// repeat similar task 
				ShowAttachOrCameraScreen(mOnResumeShowAttachmentPosition);
			}
		}
		public override void OnPause()
		{
			base.OnPause();
			mController.DataUpdated -= Controller_DataUpdated;
			mController.CancelAllRequests();
			// The adapter gets an empty data set before its handlers are detached; the fragment's
			// own Data is untouched and is handed back in OnResume.
			mAdapter.Data = new CrudObjData<Attachment>(); // DISPOSE FIRST
			mAdapter.ItemRowClicked -= HandleAdapterItemRowClicked;
			mAdapter.ItemRemoveClicked -= HandleAdapterItemRemoveClicked;
		}

		//
		private void Controller_DataUpdated(MilezoEventArgs<Attachment> obj)
		{
			RunOnUiThread(() =>
			{
				// Matches the updated attachment by Id; updates for attachments not in the current
				// data are dropped.
				int position = mData.Objects.FindIndex(o => o.Id == obj.Data.Id);
				if (position >= 0)
				{
					mData.Objects[position] = obj.Data;
					if (mAdapter != null)
					{
						mAdapter.UpdateData(position, obj.Data);
					}
				}
			});
		}
		void HandleOnData(MilezoEventArgs<AttachmentInputData> e)
		{
			RunOnUiThread(() =>
			{
				switch (e.State)
				{
					case global::MOB.Common.Data.ResultState.Success:
						mIsFirstLoad = false;
						// Set through the property so the adapter gets the list. mData is assigned
						// directly and the adapter is refreshed with UpdateData, so the Data
						// setter's label refresh does not run.
						UploadFailedIds = e.Data.UploadFailedIds;
						mData = e.Data.Data;
						if (mAdapter != null)
						{
							mAdapter.UpdateData(mData);
						}
						break;
					// On error mIsFirstLoad stays true, so the next resume tries again.
					case global::MOB.Common.Data.ResultState.Error:
						//
						CreateAndShowAlert(Core.Resources.Strings.App_Error_Title, e.ErrData.Message, Core.Resources.Strings.App_OK);
						break;
				}
			});
		}

		public override async void OnActivityResult(int requestCode, int resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
			//
			IsLoading = true;
			//
			try
			{
				// http://stackoverflow.com/questions/5309752/startactivityforresult-i-want-to-choose-a-photo-from-gallery-or-take-a-photo-w
				if (resultCode == (int)Result.Ok)
				{
					if (requestCode == TAKE_IMAGE_REQUEST_CODE)
					{
						// A camera result comes back with no data, with an action or with no Uri,
						// and the image is then read from mTempImageFile. A gallery pick returns
						// its Uri in data.Data.
						if (data == null || data.Action != null ||
							data.Data == null)
						{
							// is taking image
							await HandleTakeImageResult();
						}
						else
						{
							if (data == null)
							{
								// NO DATA MEAN TAKE FILE FROM PRIVATE STORAGE BUT CANCEL SUCCESS -> FAIL TO ADD ANYTHING
								mListener?.OnAttachmentFailed();
							}
							else
							{
								// is selecting image
								await HandleSelectImageResult(data.Data);
							}
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				// Any failure while handling the result is logged and shown as a generic error.
				D.LogD(ex.ToString());
				//
				CreateAndShowAlert(Core.Resources.Strings.App_Error_Title, Core.Resources.Strings.App_UnexpectedError, Core.Resources.Strings.App_OK);
			}
			finally
			{
				IsLoading = false;
			}
		}
		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			// Edit with Edit Permission, Delete return false to xamarin form
			if (mType == BUNDLE_TYPE_EDIT && MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_ATTACHMENT))
			{
				menu.Clear();
				inflater.Inflate(Resource.Layout.inputfragment_photo_menu, menu);
				mMenuAttach = menu.FindItem(Resource.Id.PhotoInput_Menu_Attach); mMenuAttach.SetTitle(Core.Resources.Strings.App_Attach);
				mMenuDone = menu.FindItem(Resource.Id.PhotoInput_Menu_Save); mMenuDone.SetTitle(Core.Resources.Strings.App_Save);
				UpdateUiMenuAttach();
				UpdateUiMenuDone();
			}
		}
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// Edit with Edit Permission, Delete return false to xamarin form
			if (mType == BUNDLE_TYPE_EDIT)
			{
				if (mMenuAttach.ItemId == item.ItemId)
				{
					// The attach item opens the chooser for index 0, so new images are inserted at
					// the front of the list.
					ShowAttachOrCameraScreen(0);
					return true;
				}
				else if (mMenuDone.ItemId == item.ItemId)
				{
					// Save hands Data to the listener and always reports the item as handled.
					return Save();
				}
			}
			return base.OnOptionsItemSelected(item);
		}

		/// <summary>
		/// The permission request may pause the fragment, so flags are saved first to let OnResume
		/// reopen the chooser. The granted and the denied action clear them.
		/// </summary>
		void ShowAttachOrCameraScreen(int position)
		{
			// the same permissions are requested and checked by the shown attachment dialog, save it here to next check
			var permissions = new string[]
			{
				Android.Manifest.Permission.Camera,
				Android.Manifest.Permission.ReadExternalStorage,
				Android.Manifest.Permission.WriteExternalStorage
			};
			//
			Action grantedAct = () => { InternalShowAttachOrCameraScreen(position); mOnResumedPermissionCheck = false; mOnResumeShowAttachmentPosition = -1; };
			Action deniedAct = () => { mOnResumedPermissionCheck = false; mOnResumeShowAttachmentPosition = -1; };
			//
			mOnResumedPermissionCheck = true;
			// The pending position stored is 0, the same index the attach menu passes.
			mOnResumeShowAttachmentPosition = 0;
			RequestPermissionAndExecute(permissions, Core.Resources.Strings.Attachment_Permission_CameraStorage_ContinueDescription, Core.Resources.Strings.Attachment_Permission_CameraStorage_SettingDescription, grantedAct, deniedAct);
		}
		void HandleAdapterItemRowClicked(int position)
		{
			if (mListener != null)
			{
				mListener.ItemRowClick(position);
			}
		}
		void HandleAdapterItemRemoveClicked(int position)
		{
			mAdapter.Delete(position);
			// Deletion goes through the adapter; Data is not reassigned, so the label is refreshed
			// here.
			UpdateUiNoDataMessage();
		}
		//
		async Task HandleTakeImageResult()
		{
			// create a new object
			var item = mController.CreateNewAttachment();
			try
			{
				// fill it
				bool success = await ImageHelper.HandleTakeImage(mTempImageFile, item);
				// expects success, but able to control misbehavior of device
				if (success)
				{
					// add
					this.Data.Insert(mWorkingPosition, item);
					// Inserts at the position saved when the chooser opened, and tells the adapter
					// about that single insert.
					mAdapter.NotifyItemInserted(mWorkingPosition);
				}
				else
				{
					if (mListener != null)
					{
						mListener.OnAttachmentFailed();
					}
				}
			}
			catch (System.Exception ex)
			{
				D.LogD(ex.ToString());
				if (mListener != null)
				{
					mListener.OnAttachmentFailed();
				}
			}
			finally
			{
				// Whatever the outcome, the working position and temp file path are cleared and
				// the empty-state label is rechecked.
				mWorkingPosition = -1;
				mTempImageFile = null;
				UpdateUiNoDataMessage();
			}
		}
		/// <summary>
		/// Same flow as HandleTakeImageResult, but the image comes from the returned content Uri
		/// instead of the temp file.
		/// </summary>
		async Task HandleSelectImageResult(Android.Net.Uri uri)
		{
			// create a new object
			var item = mController.CreateNewAttachment();
			try
			{
				// fill it
				bool success = await ImageHelper.HandleSelectImage(Context, uri, item);
				// expects success, but able to control misbehavior of device
				if (success)
				{
					// add
					this.Data.Insert(mWorkingPosition, item);
					mAdapter.NotifyItemInserted(mWorkingPosition);
				}
				else
				{
					if (mListener != null)
					{
						mListener.OnAttachmentFailed();
					}
				}
			}
			catch (System.Exception ex)
			{
				D.LogD(ex.ToString());
				if (mListener != null)
				{
					mListener.OnAttachmentFailed();
				}
			}
			finally
			{
				mWorkingPosition = -1;
				mTempImageFile = null;
				UpdateUiNoDataMessage();
			}
		}

		void InternalShowAttachOrCameraScreen(int position)
		{
			// Nothing opens if attachment storage cannot be prepared.
			if (StorageHelper.PrepareAttachmentStorage(mIoHelper))
			{
				string publicAttachmentFolder = mIoHelper.PublicCameraFolder;
				// The camera writes to a new randomly named file in the public camera folder; its
				// path is kept for OnActivityResult.
				Java.IO.File file = new Java.IO.File(publicAttachmentFolder, StorageHelper.GetRandomAttachmentName());
				var cLocalUri = Android.Net.Uri.FromFile(file);

				List<Intent> cameraIntents = new List<Intent>();
				Intent captureIntent = new Intent(Android.Provider.MediaStore.ActionImageCapture);
				captureIntent.ClipData = ClipData.NewRawUri(string.Empty, cLocalUri);
				captureIntent.PutExtra(MediaStore.ExtraOutput, cLocalUri);

				PackageManager packageManager = Context.PackageManager;

				// Builds one explicit intent per camera app, each aimed at that app's package and
				// activity with the same output Uri; these are offered as extra chooser entries.
				IList<ResolveInfo> listCam = packageManager.QueryIntentActivities(captureIntent, new PackageInfoFlags());
				foreach (ResolveInfo res in listCam)
				{
					string packageName = res.ActivityInfo.PackageName;
					Intent intent = new Intent(captureIntent);
					intent.SetComponent(new ComponentName(res.ActivityInfo.PackageName, res.ActivityInfo.Name));
					intent.SetPackage(packageName);
					intent.ClipData = ClipData.NewRawUri(string.Empty, cLocalUri);
					intent.PutExtra(MediaStore.ExtraOutput, cLocalUri);
					cameraIntents.Add(intent);
				}

				Intent intent1 = new Intent();
				intent1.SetType("image/*");
				intent1.SetAction(Intent.ActionGetContent);
				// The chooser's main option picks any image by content type, and camera apps join
				// through ExtraInitialIntents, so one request code covers both sources.
				Intent i = Intent.CreateChooser(intent1, Core.Resources.Strings.AttachmentInput_SelectSource);
				i.PutExtra(Intent.ExtraInitialIntents, cameraIntents.ToArray());
				StartActivityForResult(i, TAKE_IMAGE_REQUEST_CODE);
				// Position and file path are recorded right after the activity starts; the result
				// handlers read and then clear them.
				mWorkingPosition = position;
				mTempImageFile = file.AbsolutePath;
			}
		}
		bool Save()
		{
			if (mListener != null)
			{
				mListener.SaveClick(this, Data);
			}
			return true;
		}
		private int GetNoOfColumn(int screenWidth, int recommendedImageSize)
		{
			// Floor of the ratio; for example 1440 / 400 = 3.6 gives 3.
			int width = (int)System.Math.Floor(((double)screenWidth / (double)recommendedImageSize));
			return width;
		}
	}
}
