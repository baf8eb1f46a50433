/*
 * Response contract for a Campylobacter record; identifiers and ActivityTick are non-nullable
 * here, and FarmId and IsDeleted appear only on this side.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.Campylobacter
{
	public interface ICampylobacterResponseDto:IBaseResponseData
	{
		Guid Id { get; set; }

		Guid FarmId { get; set; }

		Guid LocationId{ get; set; }

		Guid VeterinarianId { get; set; }

		long ActivityTick{ get; set; }

		string Description { get; set; }

		bool IsDeleted { get; set; }
	}
}
