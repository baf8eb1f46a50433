/*
 * Request body for one answer, linking it to a farm, assessment, answer group and question; every
 * field is nullable, so any of them can be left unset.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.Assessment.Web.Answer.V2;
using System;

namespace MILEZO.MOB.Api.Assessment.AssessmentAnswers
{
	public class AssessmentAnswerRequestData : BaseSyncRequestData, IAnswerRequestDto
	{
		public Guid? Id { get; set; }
		public Guid? FarmId { get; set; }
		public Guid? AssessmentId { get; set; }
		public Guid? AnswerGroupId { get; set; }
		public Guid? QuestionId { get; set; }
		public int? SelectionValue { get; set; }
		public string Notes { get; set; }
	}
}
