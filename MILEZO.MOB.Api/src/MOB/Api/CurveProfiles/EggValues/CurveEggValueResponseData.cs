/*
 * Cumulative egg values for one day, as returned by the server, with the farm and curve profile
 * identifiers.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V1;
using System;

namespace MILEZO.MOB.Api.CurveProfiles.EggValues
{
	public class CurveEggValueResponseData : BaseResponseDto, ICurveEggValueResponseDto
	{
		public Guid Id { get; set; }
		public Guid FarmId { get; set; }
		public Guid CurveProfileId { get; set; }
		public bool IsAuto { get; set; }
		public int Day { get; set; }
		public decimal EggMassCum { get; set; }
		public decimal EggsPerHenHousedCum { get; set; }

		/// <summary>
		/// The interface's creation time and creator are routed to the inherited audit fields, so
		/// this type does not store them twice.
		/// </summary>
		long ICurveEggValueResponseDto.Ctime { get => base.Ctime; set => base.Ctime = value; }
		System.Guid ICurveEggValueResponseDto.Cby { get => base.Cby; set => base.Cby = value; }
	}
}
