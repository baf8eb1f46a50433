/*
 * Feed values for one day of a curve profile as returned by the server: animal weight, the minimum
 * and maximum feed per animal, and the shares of up to five feed components. It refers to a feed
 * curve through FeedCurveId.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2;
using System;

namespace MILEZO.MOB.Api.CurveProfiles.FeedValues
{
	public class CurveFeedValueResponseData : BaseResponseDto, ICurveFeedValueResponseDto
	{
		public Guid Id { get; set; }
		public Guid FarmId { get; set; }
		public Guid CurveProfileId { get; set; }
		public Guid FeedCurveId { get; set; }
		public bool IsAuto { get; set; }
		public int Day { get; set; }
		public decimal WeightPerAnimal { get; set; }
		public decimal FeedPerAnimalMin { get; set; }
		public decimal FeedPerAnimalMax { get; set; }
		/// <summary>
		/// The five component percentages are nullable, so an unused component slot has no value.
		/// </summary>
		public decimal? Component01Percentage { get; set; }
		public decimal? Component02Percentage { get; set; }
		public decimal? Component03Percentage { get; set; }
		public decimal? Component04Percentage { get; set; }
		public decimal? Component05Percentage { get; set; }

		/// <summary>
		/// The interface's creation time and creator are routed to the inherited audit fields.
		/// </summary>
		long ICurveFeedValueResponseDto.Ctime { get => base.Ctime; set => base.Ctime = value; }
		System.Guid ICurveFeedValueResponseDto.Cby { get => base.Cby; set => base.Cby = value; }
	}
}
