/*
 * Shows an attachment detail fragment full screen and sends the edited attachment collection back
 * to the caller. OnCreate reads the title, the failed upload IDs, the failure messages, the
 * attachment collection and the start position from the launching Intent. It passes them to
 * AttachmentDetailFragment.NewInstance. Finish looks that fragment up by tag and returns its
 * current collection, serialized, as an Ok result. The activity also finishes itself once a delete
 * leaves the collection empty.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.View;
using Android.Widget;
using System.Collections.Generic;

namespace MILEZO.MOB.UI.Inputs
{
	[Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", WindowSoftInputMode = Android.Views.SoftInput.AdjustResize)]
	public class AttachmentDetailActivity : BaseFragmentActivity, AttachmentDetailFragment.IAttachmentDetailListener
	{
        /// <summary>
        /// Callers must set these Intent extras. Messages and attachment data travel as serialized
        /// strings, failed IDs as a string array list, and position as an int that defaults to 0.
        /// </summary>
        public static readonly string BUNDLE_TITLE = "title";
        public static readonly string BUNDLE_UPLOAD_FAILED_IDS = "uploadfailedids";
        public static readonly string BUNDLE_UPLOAD_FAILED_MESSAGE = "uploadfailedmessage";
        public static readonly string BUNDLE_ATTACHMENT = "attachment";
		public static readonly string BUNDLE_POSITION = "position";
		public static readonly string RESULT_DATA = "data";
		protected override int ContainerResourceId => Resource.Id.fragment_container;

		protected override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
		}
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			
			SetContentView(Resource.Layout.activity_full_screen_actionbar_view);

			if (FindViewById(ContainerResourceId) != null)
			{
				// On restore, the fragment manager brings back the existing fragment, so adding a
				// new one here would create a duplicate.
				if (savedInstanceState != null)
				{
					return;
				}

				string title = Intent.GetStringExtra(BUNDLE_TITLE);
				List<string> uploadFailedIds = new List<string>(Intent.GetStringArrayListExtra(BUNDLE_UPLOAD_FAILED_IDS));
				Dictionary<string, string> uploadFailedMessage = Intent.GetStringExtra(BUNDLE_UPLOAD_FAILED_MESSAGE).Deserialize<Dictionary<string, string>>();
				Core.ResourcesData.CrudObjData<Data.Attachments.Attachment> data = Intent.GetStringExtra(BUNDLE_ATTACHMENT).Deserialize<Core.ResourcesData.CrudObjData<Data.Attachments.Attachment>>();
				int position = Intent.GetIntExtra(BUNDLE_POSITION, 0);
				var fragment = AttachmentDetailFragment.NewInstance(title, uploadFailedIds, uploadFailedMessage, data, position);
				// The tag "Fragment" must match the lookup in Finish.
				InitializeFragment(fragment, "Fragment", false);
			}
		}
		protected override void OnPause()
		{
			base.OnPause();
		}
		public override void Finish()
		{
			AttachmentDetailFragment fragment = SupportFragmentManager.FindFragmentByTag("Fragment") as AttachmentDetailFragment;

			Intent intent = new Intent();
			// The fragment's Data already reflects any deletions made on screen, so the caller
			// receives the updated collection under RESULT_DATA.
			intent.PutExtra(RESULT_DATA, fragment.Data.Serialize());
			SetResult(Result.Ok, intent);
			base.Finish();
		}
		protected override void OnResumeFragments()
		{
			base.OnResumeFragments();
		}

		public void DeleteClick(AttachmentDetailFragment fragment, Core.ResourcesData.CrudObjData<Data.Attachments.Attachment> updatedData)
		{
			// The fragment calls this after each delete. The activity closes only when nothing
			// remains. For example, deleting the only attachment of one returns an empty
			// collection to the caller.
			if (updatedData.Objects.Count == 0)
			{
				Finish();
			}
		}
	}
}
