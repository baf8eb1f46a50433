/*
 * Request body for a feed definition with up to five component identifiers; every field is
 * nullable, so any of them can be left unset.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2;
using System;

namespace MILEZO.MOB.Api.CurveProfiles.Feeds
{
	public class CurveFeedRequestData : BaseSyncRequestData, ICurveFeedRequestDto
	{
		public Guid? Id { get; set; }
		public Guid? CurveProfileId { get; set; }
		public bool? IsHardChange { get; set; }
		public Gender? Gender { get; set; }
		public Guid? Component01Id { get; set; }
		public Guid? Component02Id { get; set; }
		public Guid? Component03Id { get; set; }
		public Guid? Component04Id { get; set; }
		public Guid? Component05Id { get; set; }
	}
}
