/*
 * Response contract for a weight entry; unlike the request, WeightPerAnimal is a non-nullable
 * decimal, and IsDeleted is added.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.Weight
{
	public interface IWeightResponseDto : IBaseResponseData
	{
		Guid Id { get; set; }

		Guid FarmId { get; set; }

		Guid LocationId{ get; set; }

		decimal WeightPerAnimal{ get; set; }

		long ActivityTick{ get; set; }

		bool IsDeleted { get; set; }
	}
}
