/*
 * Response contract for a water consumption entry; identifiers and ActivityTick become
 * non-nullable, while TotalWaterConsumption stays a nullable decimal.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.WaterConsumption
{
	public interface IWaterConsumptionResponseDto : IBaseResponseData
	{
		Guid Id { get; set; }

		Guid FarmId { get; set; }

		Guid LocationId{ get; set; }

		decimal? TotalWaterConsumption { get; set; }

		long ActivityTick { get; set; }

		bool IsDeleted { get; set; }
	}
}
