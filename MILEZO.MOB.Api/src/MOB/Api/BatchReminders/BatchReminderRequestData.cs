/*
 * Request body for a reminder tied to a location and a batch day; every field is nullable, so any
 * of them can be left unset.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.BroilerMgmt.BatchReminder.V1;
using System;

namespace MILEZO.MOB.Api.BatchReminders
{
	public class BatchReminderRequestData : BaseSyncRequestData, IBatchReminderRequestData
	{
		public Guid? Id { get; set; }
		public Guid? LocationId { get; set; }
		public int? BatchDay { get; set; }
		public string Description { get; set; }
	}
}
