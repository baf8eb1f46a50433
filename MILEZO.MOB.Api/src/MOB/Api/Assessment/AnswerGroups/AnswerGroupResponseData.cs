/*
 * Answer group as the server returns it, with required identifiers, an optional animal weight and
 * audit fields inherited from the base response type.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Assessment.Web.Answer.V1;
using System;

namespace MILEZO.MOB.Api.Assessment.AnswerGroups
{
	public class AnswerGroupResponseData : BaseResponseDto, IAnswerGroupResponseDto
	{
		public Guid Id { get; set; }
		public Guid FarmId { get; set; }
		public Guid AssessmentId { get; set; }
		public Nullable<decimal> AnimalWeight { get; set; }

		/// <summary>
		/// The explicit interface member reads and writes the inherited flag, so both views of the
		/// object share one deleted state.
		/// </summary>
		bool IAnswerGroupResponseDto.IsDeleted { get => base.IsDeleted; set => base.IsDeleted = value; }
	}
}
