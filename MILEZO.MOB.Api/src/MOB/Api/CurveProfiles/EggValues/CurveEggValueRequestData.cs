/*
 * Cumulative egg mass and eggs per hen housed for one day of a curve profile.
 */
using MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V1;
using System;

namespace MILEZO.MOB.Api.CurveProfiles.EggValues
{
	public class CurveEggValueRequestData : ICurveEggValueRequestDto
	{
		public Guid CurveProfileId { get; set; }
		public bool IsAuto { get; set; }
		public int Day { get; set; }
		public decimal EggMassCum { get; set; }
		public decimal EggsPerHenHousedCum { get; set; }
	}
}
