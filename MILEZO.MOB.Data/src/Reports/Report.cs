/*
 * Plain data holder for the values of a report request.
 */
namespace MILEZO.MOB.Data.Reports
{
    public class Report
    {
        public string Token { get; set; }
        public string AssessmentId { get; set; }
        public string Format { get; set; }
        public string Culture { get; set; }
        public string SiteMode { get; set; }
    }
}
