/*
 * Response contract for a move-in. Identifiers, NumberOfAnimals, TargetMoveOutTick, Gender,
 * MoveInAge and ActivityTick become non-nullable. AnimalSupplierId, MoveInWeight, ParentAge and
 * ReferenceFactor stay nullable, as in the request.
 */
using System;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.MoveIn
{
	public interface IMoveInResponseDto : IBaseResponseData
	{
		Guid Id { get; set; }

		Guid FarmId { get; set; }

		Guid LocationId{ get; set; }

		string BatchName { get; set; }

		int NumberOfAnimals{ get; set; }

		long TargetMoveOutTick{ get; set; }

		Gender Gender{ get; set; }

		Guid? AnimalSupplierId { get; set; }

		decimal? MoveInWeight { get; set; }

		string ParentBatchNumber { get; set; }

		int? ParentAge { get; set; }

		int MoveInAge{ get; set; }

		decimal? ReferenceFactor { get; set; }

		string DeliveryNoteNo { get; set; }

		long ActivityTick{ get; set; }

		bool IsDeleted { get; set; }
	}
}
