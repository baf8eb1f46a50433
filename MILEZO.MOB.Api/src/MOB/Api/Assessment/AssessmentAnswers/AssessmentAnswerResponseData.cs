/*
 * Single answer as returned by the server, where the identifiers and the selected value are always
 * present, unlike the nullable request fields.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Assessment.Web.Answer.V2;
using System;

namespace MILEZO.MOB.Api.Assessment.AssessmentAnswers
{
	public class AssessmentAnswerResponseData : BaseResponseDto, IAnswerResponseDto
	{
		public Guid Id { get; set; }
		public Guid FarmId { get; set; }
		public Guid AssessmentId { get; set; }
		public Guid AnswerGroupId { get; set; }
		public Guid QuestionId { get; set; }
		public int SelectionValue { get; set; }
		public string Notes { get; set; }

		/// <summary>
		/// Routes the interface's deleted flag to the inherited property, so both views read and
		/// write one value.
		/// </summary>
		bool IAnswerResponseDto.IsDeleted { get => base.IsDeleted; set => base.IsDeleted = value; }
	}
}
