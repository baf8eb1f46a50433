/*
 * Daily weighing input: uniformity percentage, weight per animal, source type and a comment.
 */
namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights
{
    public interface IWeight : IProductionDailyInputModel
    {
        decimal? UniformityPercentage { get; set; }
        decimal? WeightPerAnimal { get; set; }
        int? SourceType { get; set; }
        string Comment { get; set; }
    }
}
