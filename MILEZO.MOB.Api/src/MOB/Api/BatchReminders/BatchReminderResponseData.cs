/*
 * Reminder as returned by the server, where the identifiers and the batch day are always present,
 * and with the farm identifier added.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.BroilerMgmt.BatchReminder.V1;
using System;

namespace MILEZO.MOB.Api.BatchReminders
{
	public class BatchReminderResponseData : BaseResponseDto, IBatchReminderResponseData
	{
		public Guid Id { get; set; }
		public Guid LocationId { get; set; }
		public Guid FarmId { get; set; }
		public int BatchDay { get; set; }
		public string Description { get; set; }

		/// <summary>
		/// Routes the interface's deleted flag to the inherited property, so both views read and
		/// write one value.
		/// </summary>
		bool IBatchReminderResponseData.IsDeleted { get => base.IsDeleted; set => base.IsDeleted = value; }
	}
}
