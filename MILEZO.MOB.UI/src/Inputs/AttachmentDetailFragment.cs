/*
 * Pages through a collection of attachments in a ViewPager and lets the user delete the one shown.
 * State comes either from NewInstance arguments or from saved state, with the dictionary and
 * collection stored as serialized strings. Each property setter posts a change to the adapter or
 * pager on the UI thread. That change takes effect only while the fragment is resumed and has an
 * adapter, so OnResume repeats the pushes to catch up. Delete removes the current page's item,
 * refreshes the adapter and reports the remaining collection to the host through
 * IAttachmentDetailListener.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Timers;

namespace MILEZO.MOB.UI.Inputs
{
	public class AttachmentDetailFragment : ActionBarFragment
	{
		/// <summary>
		/// The host activity implements this interface and receives the collection after every
		/// deletion.
		/// </summary>
		public interface IAttachmentDetailListener
		{
			void DeleteClick(AttachmentDetailFragment fragment, Core.ResourcesData.CrudObjData<Data.Attachments.Attachment> updatedData);
		}

		/// <summary>
		/// The scroll offsets start at -1. In this code they are only saved and restored.
		/// </summary>
		private int mScrollX = -1;
		private int mScrollY = -1;
		private IMenuItem mMenuDelete;
		private Android.Support.V4.View.ViewPager mViewPager;
		private AttachmentDetailAdapter mAdapter;
		IAttachmentDetailListener mListener;
		private string mActionBarTitle;
		private List<string> mUploadFailedIds;
		private Dictionary<string, string> mUploadFailedMessage;
		private Core.ResourcesData.CrudObjData<Data.Attachments.Attachment> mData;
		/// <summary>
		/// Index of the current page, kept in step with swipes by ViewPager_PageSelected.
		/// </summary>
		private int mPosition = -1;

		public override string ActionBarTitle => mActionBarTitle;
		/// <summary>
		/// The setters compare by reference. Mutating the same list, dictionary or collection in
		/// place does not trigger an update, which is why Delete calls UpdateUiData itself.
		/// </summary>
		public List<string> UploadFailedIds
		{
			get { return mUploadFailedIds; }
			set
			{
				if (mUploadFailedIds != value)
				{
					mUploadFailedIds = value;
					UpdateUiUploadFailedIds();
				}
			}
		}
		public Dictionary<string, string> UploadFailedMessage
		{
			get { return mUploadFailedMessage; }
			set
			{
				if (mUploadFailedMessage != value)
				{
					mUploadFailedMessage = value;
					UpdateUiUploadFailedMessages();
				}
			}
		}
		public Core.ResourcesData.CrudObjData<Data.Attachments.Attachment> Data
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
		public int Position
		{
			get { return mPosition; }
			set
			{
				if (mPosition != value)
				{
					mPosition = value;
					UpdateUiPosition();
				}
			}
		}


		/// <summary>
		/// Before OnResume, or while no adapter exists, these updaters do nothing. OnResume calls
		/// them again so no value is lost.
		/// </summary>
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
		void UpdateUiUploadFailedMessages()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed && mAdapter != null)
				{
					mAdapter.UploadFailedMessage = mUploadFailedMessage;
				}
			});
		}
		void UpdateUiData()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed && mAdapter != null)
				{
					mAdapter.Data = mData.Objects;
				}
			});
		}
		/// <summary>
		/// This checks no adapter because mViewPager is assigned in OnCreateView, which runs before
		/// the fragment can be resumed.
		/// </summary>
		void UpdateUiPosition()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					mViewPager.SetCurrentItem(Position, true);
				}
			});
		}

		/// <summary>
		/// The dictionary and collection are serialized because a Bundle stores strings, not these
		/// types. The keys must match the reads in OnCreate.
		/// </summary>
		public static AttachmentDetailFragment NewInstance(string title, List<string> uploadFailedIds, Dictionary<string, string> uploadFailedMessage, Core.ResourcesData.CrudObjData<Data.Attachments.Attachment> data, int position)
		{
			var fragment = new AttachmentDetailFragment();
			var bundle = new Bundle();
			bundle.PutString("mActionBarTitle", title);
			bundle.PutStringArrayList("mUploadFailedIds", uploadFailedIds);
			bundle.PutString("mUploadFailedMessage", uploadFailedMessage.Serialize());
			bundle.PutString("Data", data.Serialize());
			bundle.PutInt("mPosition", position);
			fragment.Arguments = bundle;
			return fragment;
		}

		/// <summary>
		/// The same keys as NewInstance are used, plus the scroll offsets, so OnCreate reads either
		/// source the same way.
		/// </summary>
		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			outState.PutInt("mScrollX", mScrollX);
			outState.PutInt("mScrollY", mScrollY);
			outState.PutString("mActionBarTitle", mActionBarTitle);
			outState.PutStringArrayList("mUploadFailedIds", mUploadFailedIds);
			outState.PutString("mUploadFailedMessage", mUploadFailedMessage.Serialize());
			outState.PutString("Data", Data.Serialize());
			outState.PutInt("mPosition", mPosition);
		}
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			if (savedInstanceState != null)
			{
				mScrollX = savedInstanceState.GetInt("mScrollX");
				mScrollY = savedInstanceState.GetInt("mScrollY");
				mActionBarTitle = savedInstanceState.GetString("mActionBarTitle");
				mUploadFailedIds = new List<string>(savedInstanceState.GetStringArrayList("mUploadFailedIds"));
				mUploadFailedMessage = savedInstanceState.GetString("mUploadFailedMessage").Deserialize<Dictionary<string, string>>();
				// The setter's posted update finds no adapter yet, so it does nothing. The adapter
				// is built below from mData.Objects.
				Data = savedInstanceState.GetString("Data").Deserialize<Core.ResourcesData.CrudObjData<Data.Attachments.Attachment>>();
				// The field is set directly so no pager scroll is triggered. The view does not
				// exist yet, and OnCreateView applies the position.
				mPosition = savedInstanceState.GetInt("mPosition");
			}
			else
			{
				mActionBarTitle = Arguments.GetString("mActionBarTitle");
				mUploadFailedIds = new List<string>(Arguments.GetStringArrayList("mUploadFailedIds"));
				mUploadFailedMessage = Arguments.GetString("mUploadFailedMessage").Deserialize<Dictionary<string, string>>();
				Data = Arguments.GetString("Data").Deserialize<Core.ResourcesData.CrudObjData<Data.Attachments.Attachment>>();
				Position = Arguments.GetInt("mPosition");
			}

			// The adapter is created here so that OnCreateView can attach it to each newly
			// inflated pager.
			mAdapter = new AttachmentDetailAdapter(this, mData.Objects);

			string[] requiredPermission = new string[] {Android.Manifest.Permission.ReadExternalStorage};
			// Requests read access to external storage, passing the two string resources and no
			// callbacks.
			RequestPermissionAndExecute(requiredPermission, Core.Resources.Strings.Attachment_Permission_Storage_ContinueDescription, Core.Resources.Strings.Attachment_Permission_Storage_SettingDescription, null, null);
		}
		public override void OnDestroy()
		{
			base.OnDestroy();
		}
		public override void OnAttach(Context context)
		{
			base.OnAttach(context);
			// If the host does not implement the listener, mListener stays null and Delete skips
			// the notification.
			mListener = context as IAttachmentDetailListener;
		}
		public override void OnDetach()
		{
			base.OnDetach();
			mListener = null;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.inputfragment_photo_detail, null);
			mViewPager = view.FindViewById<Android.Support.V4.View.ViewPager>(Resource.Id.PhotoDetailInput_ViewPager);
			mViewPager.Adapter = mAdapter;
			// Jumps to the stored page without animation when the view is built.
			mViewPager.SetCurrentItem(Position, false);
			// Without this flag, OnCreateOptionsMenu would not be called.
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
		}

		public override void OnResume()
		{
			base.OnResume();

			// Swipes update Position. The setter's UpdateUiPosition then scrolls to the page that
			// is already current.
			mViewPager.PageSelected += ViewPager_PageSelected;
			UpdateUiUploadFailedIds();
			UpdateUiUploadFailedMessages();
			UpdateUiData();
		}
		public override void OnPause()
		{
			base.OnPause();
		}

		void ViewPager_PageSelected(object sender, Android.Support.V4.View.ViewPager.PageSelectedEventArgs e)
		{
			Position = e.Position;
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			menu.Clear();
			// The delete item is inflated only when the user holds the WRITE_ATTACHMENT
			// permission.
			if (MILEZO.MOB.Data.Permissions.MilezoPermissionUtil.HasPermission(MILEZO.MOB.Data.Permissions.MilezoPermissionUtil.WRITE_ATTACHMENT))
			{
				inflater.Inflate(Resource.Layout.inputfragment_photo_detail_menu, menu);
				mMenuDelete = menu.FindItem(Resource.Id.PhotoDetailInput_Menu_Delete);
				mMenuDelete.SetTitle(Core.Resources.Strings.App_Delete);
			}
		}
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (mMenuDelete.ItemId == item.ItemId)
			{
				Delete(Position);
				return true;
			}
			else
			{
				return base.OnOptionsItemSelected(item);
			}
		}
		private void Delete(int position)
		{
			// Out-of-range positions are ignored. With 3 objects, position 2 deletes the last one
			// and position 3 does nothing.
			if (Data.Objects.Count > position)
			{
				Data.Delete(position);
				// Data still refers to the same instance, so the setter would not fire. Both calls
				// are needed for the adapter to receive the shrunk list and the pager to re-query
				// its pages.
				UpdateUiData();
				mAdapter.NotifyDataSetChanged();

				if (mListener != null)
				{
					mListener.DeleteClick(this, Data);
				}
			}
		}
	}
}
