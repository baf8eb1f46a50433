/*
 * Holds one answer group stored on the device: the assessment it belongs to and an optional animal
 * weight.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Assessments.AnswerGroups {
    public class AnswerGroup : BaseFarmModel {
        #region Model Properties
        public string AssessmentId { get; set; }
        public decimal? AnimalWeight { get; set; }
        #endregion
    }
}
