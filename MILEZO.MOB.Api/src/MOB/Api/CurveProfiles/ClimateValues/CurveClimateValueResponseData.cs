/*
 * Climate values for one day, as returned by the server, with identifiers and the temperature and
 * humidity ranges.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2;
using System;

namespace MILEZO.MOB.Api.CurveProfiles.ClimateValues
{
	public class CurveClimateValueResponseData : BaseResponseDto, ICurveClimateValueResponseDto
	{
		public Guid Id { get; set; }
		public Guid FarmId { get; set; }
		public Guid CurveProfileId { get; set; }
		public bool IsAuto { get; set; }
		public int Day { get; set; }
		public decimal TemperatureMin { get; set; }
		public decimal TemperatureMax { get; set; }
		public decimal HumidityMin { get; set; }
		public decimal HumidityMax { get; set; }

		/// <summary>
		/// The interface's creation time and creator are routed to the inherited audit fields, so
		/// this type does not store them twice.
		/// </summary>
		long ICurveClimateValueResponseDto.Ctime { get => base.Ctime; set => base.Ctime = value; }
		System.Guid ICurveClimateValueResponseDto.Cby { get => base.Cby; set => base.Cby = value; }
	}
}
