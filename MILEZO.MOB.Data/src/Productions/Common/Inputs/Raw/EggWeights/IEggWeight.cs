
/*
 * Daily egg-weight input: how many eggs were weighed and their total weight.
 */
namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggWeights
{
    public interface IEggWeight : IProductionDailyInputModel
    {
        int? NumOfWeighedEggs { get; set; }
        decimal? TotalWeight { get; set; }
    }
}
