/*
 * Assessment as returned by the server, including the farm identifier that the request type does
 * not have, with dates held as long tick values.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Assessment.Web.Answer.V4;
using System;

namespace MILEZO.MOB.Api.Assessment.Assessments
{
	public class AssessmentResponseData : BaseResponseDto, IAssessmentResponseDto
	{
		public Guid Id { get; set; }
		public Guid FarmId { get; set; }
		public Guid LocationId { get; set; }
		public Guid QuestionGroupId { get; set; }
		public string Name { get; set; }
		public int SampleCount { get; set; }
		public Gender Gender { get; set; }
		public long HatchTick { get; set; }
		/// <summary>
		/// Option is the only number in this type that may be absent, as in the request.
		/// </summary>
		public Nullable<int> Option { get; set; }
		public long ActivityTick { get; set; }
		public string Comment { get; set; }

		/// <summary>
		/// Routes the interface's deleted flag to the inherited property, so both views read and
		/// write one value.
		/// </summary>
		bool IAssessmentResponseDto.IsDeleted { get => base.IsDeleted; set => base.IsDeleted = value; }
	}
}
