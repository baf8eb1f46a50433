namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V2.FeedConsumption
{
    /// <summary>
    /// Duck Feed Consumption response object interface.
    /// </summary>
    public interface IDuckFeedConsumptionResponseDto
    {
        /// <summary>
        /// Free text.
        /// </summary>
        string Comment { get; set; }
    }
}
