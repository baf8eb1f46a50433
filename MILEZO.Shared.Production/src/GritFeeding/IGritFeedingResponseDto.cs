/*
 * Response contract for a grit feeding entry; identifiers and ActivityTick become non-nullable,
 * while Amount and Granularity remain nullable decimals.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.GritFeeding
{
	public interface IGritFeedingResponseDto : IBaseResponseData
	{
		Guid Id { get; set; }

		Guid FarmId { get; set; }

		Guid LocationId{ get; set; }

		decimal? Amount { get; set; }

        decimal? Granularity { get; set; }

        long ActivityTick{ get; set; }

		bool IsDeleted { get; set; }
	}
}
