/*
 * Carries total and weekly Fcr values, each with a nullable bool error flag and a nullable goal;
 * every member is nullable.
 */
namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Batch
{
    public interface IFcrResponseDto
    {
        decimal? TotalFcr { get; set; }

        decimal? WeeklyFcr { get; set; }

        bool? TotalFcrError { get; set; }

        bool? WeeklyFcrError { get; set; }

        decimal? TotalFcrGoal { get; set; }

        decimal? WeeklyFcrGoal { get; set; }
    }
}
