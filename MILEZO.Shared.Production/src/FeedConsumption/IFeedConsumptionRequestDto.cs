/*
 * Request contract for a feed consumption entry with an optional silo; every member is nullable,
 * so none is contractually required.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.FeedConsumption
{
	public interface IFeedConsumptionRequestDto : IBaseSyncRequestData
	{
		Guid? Id { get; set; }

		Guid? LocationId { get; set; }

		Guid? SiloId { get; set; }

		decimal? TotalFeedConsumption { get; set; }

		long? ActivityTick { get; set; }
	}
}
