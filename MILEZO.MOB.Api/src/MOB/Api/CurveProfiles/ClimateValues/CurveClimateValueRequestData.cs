/*
 * Climate limits for one day of a curve profile: temperature and humidity, each as a minimum and a
 * maximum.
 */
using MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2;
using System;

namespace MILEZO.MOB.Api.CurveProfiles.ClimateValues
{
	public class CurveClimateValueRequestData : ICurveClimateValueRequestDto
	{
		public Guid CurveProfileId { get; set; }
		public bool IsAuto { get; set; }
		public int Day { get; set; }
		public decimal TemperatureMin { get; set; }
		public decimal TemperatureMax { get; set; }
		public decimal HumidityMin { get; set; }
		public decimal HumidityMax { get; set; }
	}
}
