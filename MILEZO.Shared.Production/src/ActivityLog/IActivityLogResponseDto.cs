/*
 * Read-only shape of one activity log entry: an ActivityType, identifiers, an optional animal
 * count and a long ActivityTick.
 */
using System;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.ActivityLog
{
	public interface IActivityLogResponseDto : IBaseResponseData
	{
		ActivityType ActivityType{ get; set; }

		Guid Id{ get; set; }

		Guid FarmId{ get; set; }

		Guid LocationId{ get; set; }

		int? NumberOfAnimals{ get; set; }

		long ActivityTick{ get; set; }
	}
}
