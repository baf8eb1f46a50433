namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Dashboard
{
    /// <summary>
    /// Declares liveability and its aim for a batch day, with total and same-day dead counts always
    /// present.
    /// </summary>
    public interface ILiveabilityResponseDto
    {
        int BatchDay { get; set; }
        decimal? Liveability { get; set; }
        decimal? LiveabilityAim { get; set; }
        int TotalDead { get; set; }
        int TodayDead { get; set; }
    }
}
