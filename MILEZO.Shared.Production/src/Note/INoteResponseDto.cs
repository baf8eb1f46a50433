/*
 * Response contract for a note; identifiers and ActivityTick are non-nullable, and FarmId and
 * IsDeleted appear only here.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.Note
{
	public interface INoteResponseDto : IBaseResponseData
	{
		Guid Id { get; set; }

		Guid FarmId { get; set; }

		Guid LocationId{ get; set; }

		string Note { get; set; }

		long ActivityTick{ get; set; }

		bool IsDeleted { get; set; }
	}
}
