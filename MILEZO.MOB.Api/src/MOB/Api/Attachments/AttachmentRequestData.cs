/*
 * Upload metadata sent as the JSON part of an attachment post; unlike the sync request types it
 * has no base class and a required Id.
 */
using MILEZO.Shared.Plugins.Main.Attachment.V1;
using System;

namespace MILEZO.MOB.Api.Attachments
{
	public class AttachmentRequestData : IAttachmentRequestData
	{
		public Guid Id { get; set; }
		public string Caption { get; set; }
		public Guid? ObjectId { get; set; }
		public long? Ctime { get; set; }
		public long? Mtime { get; set; }
	}
}
