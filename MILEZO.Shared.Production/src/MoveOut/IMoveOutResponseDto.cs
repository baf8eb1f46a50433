/*
 * Response contract for a move-out; it adds SourceType, FarmId and IsDeleted. StartOfLoadingTick,
 * NumberOfAnimals and identifiers become non-nullable, but FeedingLineEmptyTick and
 * AnimalCatcherId stay nullable.
 */
using System;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.MoveOut
{
	public interface IMoveOutResponseDto : IBaseResponseData
	{
		Guid Id{ get; set; }

		SourceType SourceType{ get; set; }

		Guid FarmId { get; set; }

		Guid LocationId{ get; set; }

		int NumberOfAnimals{ get; set; }

		long? FeedingLineEmptyTick { get; set; }

		Guid? AnimalCatcherId { get; set; }

		long StartOfLoadingTick{ get; set; }

		Guid MoveInId { get; set; }

		string ReceiptNo { get; set; }

		string ServiceNo { get; set; }

		long ActivityTick{ get; set; }

		bool IsDeleted { get; set; }
	}
}
