/*
 * Request contract for emptying a location, tied to a move-in by MoveInId; every member is
 * nullable.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.HouseEmpty
{
    public interface IHouseEmptyRequestDto : IBaseSyncRequestData
	{
		Guid? Id { get; set; }

		Guid? LocationId { get; set; }

		long? ActivityTick { get; set; }

		Guid? MoveInId { get; set; }
	}
}
