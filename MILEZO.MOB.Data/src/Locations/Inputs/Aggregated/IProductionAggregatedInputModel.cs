using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated
{
    /// <summary>
    /// Input model for getting aggregated production.
    /// </summary>
    public interface IProductionAggregatedInputModel : IFarmModel
    {
        /// <summary>
        /// Time bounds are unix UTC timestamps; null leaves that side open.
        /// </summary>
        string LocationId { get; set; }

        /// <summary>
        /// From unix utc timestamp
        /// From time &lt;= value
        /// </summary>
        long? FromTick { get; set; }

        /// <summary>
        /// To unix utc timestamp
        /// To time &gt; value
        /// </summary>
        long? ToTick { get; set; }

        /// <summary>
        /// Number of item expected when get aggregated production to display in the chart.
        /// </summary>
        int? ItemCount { get; set; }
    }
}
