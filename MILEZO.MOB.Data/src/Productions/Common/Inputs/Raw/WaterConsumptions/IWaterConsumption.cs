/*
 * Daily water-consumption input: a total, a source type, optional additive and water-treatment
 * flags each with its own comment, and a general comment.
 */
namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions
{
    public interface IWaterConsumption : IProductionDailyInputModel
    {
        decimal? TotalWaterConsumption { get; set; }
        int? SourceType { get; set; }
        bool? Additive { get; set; }
        string AdditiveComment { get; set; }
        bool? WaterTreatment { get; set; }
        string WaterTreatmentComment { get; set; }
        string Comment { get; set; }
    }
}
