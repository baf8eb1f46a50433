/*
 * Response contract for a move; identifiers, NumberOfAnimals and ActivityTick become non-nullable,
 * while MoveWeight and SupportingServiceId stay optional as in the request.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.Move
{
	public interface IMoveResponseDto : IBaseResponseData
	{
		Guid Id { get; set; }

		Guid FarmId { get; set; }

		Guid MoveInId { get; set; }

		Guid LocationId{ get; set; }

		Guid TargetLocationId { get; set; }

		decimal? MoveWeight { get; set; }

		int NumberOfAnimals{ get; set; }

		Guid? SupportingServiceId { get; set; }

		string ServiceNo { get; set; }

		long ActivityTick{ get; set; }

		bool IsDeleted { get; set; }
	}
}
