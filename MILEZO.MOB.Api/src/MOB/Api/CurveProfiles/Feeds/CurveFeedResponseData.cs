/*
 * Feed definition as returned by the server, where the hard-change flag and the gender are always
 * present and only the component identifiers can be absent.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2;
using System;

namespace MILEZO.MOB.Api.CurveProfiles.Feeds
{
	public class CurveFeedResponseData : BaseResponseDto, ICurveFeedResponseDto
	{
		public Guid Id { get; set; }
		public Guid FarmId { get; set; }
		public Guid CurveProfileId { get; set; }
		public bool IsHardChange { get; set; }
		public Gender Gender { get; set; }
		/// <summary>
		/// The five component identifiers are nullable, so an unused component slot has no
		/// identifier.
		/// </summary>
		public Guid? Component01Id { get; set; }
		public Guid? Component02Id { get; set; }
		public Guid? Component03Id { get; set; }
		public Guid? Component04Id { get; set; }
		public Guid? Component05Id { get; set; }

		/// <summary>
		/// Routes the interface's deleted flag to the inherited property, so both views read and
		/// write one value.
		/// </summary>
		bool ICurveFeedResponseDto.IsDeleted { get => base.IsDeleted; set => base.IsDeleted = value; }
	}
}
