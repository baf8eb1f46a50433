/*
 * Response contract for a litter quality entry; identifiers and ActivityTick become non-nullable,
 * while Amount stays a nullable decimal.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.MaintainLitterQuality
{
	public interface IMaintainLitterQualityResponseDto : IBaseResponseData
	{
		Guid Id { get; set; }

		Guid FarmId { get; set; }

		Guid LocationId{ get; set; }

		decimal? Amount { get; set; }

		long ActivityTick{ get; set; }

		bool IsDeleted { get; set; }
	}
}
