namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V2.FeedConsumption
{
    /// <summary>
    /// Duck Feed Consumption request object interface.
    /// </summary>
    public interface IDuckFeedConsumptionRequestDto
    {
        /// <summary>
        /// Free text.
        /// </summary>
        string Comment { get; set; }
    }
}
