/*
 * Response contract for a gender split; NumberOfFemale, identifiers and ActivityTick are all
 * non-nullable, and IsDeleted is added.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.SplitGender
{
	public interface ISplitGenderResponseDto : IBaseResponseData
	{
		Guid Id{ get; set; }

		Guid FarmId{ get; set; }

		Guid LocationId{ get; set; }

		long ActivityTick{ get; set; }

		int NumberOfFemale{ get; set; }

		bool IsDeleted{ get; set; }
	}
}
