/*
 * Feeds a view pager with one detail page fragment per attachment in Data. GetItem builds each
 * page from the attachment at that position, plus an upload-failure flag and message looked up by
 * the attachment's Id in UploadFailedIds and UploadFailedMessage. After NotifyDataSetChanged,
 * GetItemPosition does one of two things for each existing page. It keeps the page in place and
 * refreshes its fields, or it points the page at its attachment's new position and returns
 * PositionNone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using MILEZO.MOB.Core;
using Android.Views;
using Android.Widget;
using Java.IO;
using Android.Graphics;
using Android.Content.PM;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Common;
using Android.Support.V4.View;
using Android.Support.V4.App;
using MILEZO.MOB.Data.Attachments;
using Android.Content.Res;

namespace MILEZO.MOB.UI.Inputs
{
	internal class AttachmentDetailAdapter : FixedFragmentStatePagerAdapter
	{
		List<Attachment> mData;
		//
		public List<Attachment> Data { get { return mData; } set { if (mData != value) { mData = value; NotifyDataSetChanged(); } } }
		/// <summary>
		/// Ids of attachments whose upload failed; membership sets IsUploadFailed on every page
		/// built or refreshed here.
		/// </summary>
		public List<string> UploadFailedIds { get; set; }
		/// <summary>
		/// Failure text keyed by attachment Id; an Id without an entry gives the page an empty
		/// message.
		/// </summary>
		public Dictionary<string, string> UploadFailedMessage { get; set; }
		//
		public AttachmentDetailAdapter(AttachmentDetailFragment parent, List<Attachment> data) : base(parent.ChildFragmentManager)
		{
			mData = data;
			UploadFailedIds = new List<string>();
			UploadFailedMessage = new Dictionary<string, string>();
		}
		public override int GetItemPosition(Java.Lang.Object objectValue)
		{
			//
			AttachmentDetailPageFragment fragment = objectValue as AttachmentDetailPageFragment;
			// Finds where the page's attachment now sits in Data using the list's default
			// equality; -1 means it is no longer there.
			int position = Data.IndexOf(fragment.Data);
			// position is the adapter position NOT fragment index
			if (fragment.Position == position)
			{
				// Don't refresh, still current fragment
				bool isUploadFailed = UploadFailedIds.Contains(Data[fragment.Position].Id);
				string uploadFailedMessage = UploadFailedMessage.ContainsKey(Data[fragment.Position].Id) ? UploadFailedMessage[Data[fragment.Position].Id] : string.Empty;
				Attachment item = Data.ElementAt(fragment.Position);
				fragment.Data = item;
				fragment.IsUploadFailed = isUploadFailed;
				fragment.UploadFailedMessage = uploadFailedMessage;
				// Returning the unchanged position tells the pager to keep this page.
				return position;
			}
			else if (position >= 0 && position < Data.Count)
			{
				bool isUploadFailed = UploadFailedIds.Contains(Data[position].Id);
				string uploadFailedMessage = UploadFailedMessage.ContainsKey(Data[position].Id) ? UploadFailedMessage[Data[position].Id] : string.Empty;
				Attachment item = Data.ElementAt(position);
				// Example: a page built at 2 whose attachment now sits at 1 gets Position 1 and
				// fresh fields, but PositionNone still makes the pager re-place it.
				fragment.Position = position;
				fragment.Data = item;
				fragment.IsUploadFailed = isUploadFailed;
				fragment.UploadFailedMessage = uploadFailedMessage;
				return PositionNone;
			}
			// Reached when the attachment is gone from Data.
			return PositionNone;
		}
		public override Android.Support.V4.App.Fragment GetItem(int position)
		{
			bool isUploadFailed = UploadFailedIds.Contains(Data[position].Id);
			string uploadFailedMessage = UploadFailedMessage.ContainsKey(Data[position].Id) ? UploadFailedMessage[Data[position].Id] : string.Empty;
			AttachmentDetailPageFragment fragment = AttachmentDetailPageFragment.NewInstance(Data[position], position, isUploadFailed, uploadFailedMessage);
			return fragment;
		}
		public override int Count
		{
			get { return Data.Count; }
		}
		//
		public override string GetTag(int position)
		{
			// Each page's tag is its attachment's Id rather than its index.
			return Data[position].Id;
		}
		public enum ViewType : int
		{
			Row
		}
	}
}
