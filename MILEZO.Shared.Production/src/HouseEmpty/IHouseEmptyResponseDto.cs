/*
 * Response contract for a house-empty record; it adds SourceType from the core enums, FarmId and
 * IsDeleted, and makes every identifier non-nullable.
 */
using System;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.HouseEmpty
{
    public interface IHouseEmptyResponseDto : IBaseResponseData
	{
		Guid Id { get; set; }

		SourceType SourceType { get; set; }

		Guid FarmId { get; set; }

		Guid LocationId{ get; set; }

		long ActivityTick{ get; set; }

		Guid MoveInId { get; set; }

		bool IsDeleted { get; set; }
	}
}
