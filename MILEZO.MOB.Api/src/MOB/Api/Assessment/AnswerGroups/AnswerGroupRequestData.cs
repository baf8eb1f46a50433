/*
 * Request body for an answer group, checked against the V1 answer contract; every field is
 * nullable, so a caller can leave any of them unset.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.Assessment.Web.Answer.V1;
using System;

namespace MILEZO.MOB.Api.Assessment.AnswerGroups
{
	public class AnswerGroupRequestData : BaseSyncRequestData, IAnswerGroupRequestDto
	{
		public Guid? Id { get; set; }
		public Guid? FarmId { get; set; }
		public Guid? AssessmentId { get; set; }
		public decimal? AnimalWeight { get; set; }
	}
}
