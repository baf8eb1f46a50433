/*
 * Request body for an assessment, checked against the V4 contract; every field is nullable, so any
 * of them can be left unset, and unlike the response it has no farm identifier.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Assessment.Web.Answer.V4;
using System;

namespace MILEZO.MOB.Api.Assessment.Assessments
{
	public class AssessmentRequestData : BaseSyncRequestData, IAssessmentRequestDto
	{
		public Guid? Id { get; set; }
		public Guid? LocationId { get; set; }
		public Guid? QuestionGroupId { get; set; }
		public string Name { get; set; }
		public int? SampleCount { get; set; }
		public Gender? Gender { get; set; }
		public long? HatchTick { get; set; }
		public int? Option { get; set; }
		public long? ActivityTick { get; set; }
		public string Comment { get; set; }
	}
}
