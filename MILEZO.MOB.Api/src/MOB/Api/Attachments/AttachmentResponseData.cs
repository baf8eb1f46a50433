/*
 * Attachment record returned by the server, with a file path, a thumbnail and a link expiry value
 * stored as ticks.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Attachment.V1;
using System;

namespace MILEZO.MOB.Api.Attachments
{
	public class AttachmentResponseData : BaseResponseDto, IAttachmentResponseData
	{
		public Guid Id { get; set; }
		public Guid ObjectId { get; set; }
		public Guid FarmId { get; set; }
		public string Caption { get; set; }
		public string Path { get; set; }
		public string Thumbnail { get; set; }
		public long LinkExpiryTicks { get; set; }

		/// <summary>
		/// Routes the interface's deleted flag to the inherited property, so both views read and
		/// write one value.
		/// </summary>
		bool IAttachmentResponseData.IsDeleted { get => base.IsDeleted; set => base.IsDeleted = value; }
	}
}
