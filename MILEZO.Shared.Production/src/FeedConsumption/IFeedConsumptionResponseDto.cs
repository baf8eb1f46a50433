/*
 * Response contract for a feed consumption entry; identifiers and ActivityTick become
 * non-nullable, while SiloId and TotalFeedConsumption stay nullable as in the request.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.FeedConsumption
{
	public interface IFeedConsumptionResponseDto : IBaseResponseData
	{
		Guid Id { get; set; }

		Guid FarmId { get; set; }

		Guid LocationId{ get; set; }

		Guid? SiloId { get; set; }

		decimal? TotalFeedConsumption { get; set; }

		long ActivityTick{ get; set; }

		bool IsDeleted { get; set; }
	}
}
