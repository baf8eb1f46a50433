/*
 * Daily egg-count input tied to a move-in. It exposes class A, class B and overall totals as
 * get-only values that are left out of data-contract serialization.
 */
using System.Runtime.Serialization;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggCounts
{
    public interface IEggCount : IProductionDailyInputModel
    {
        string MoveInId { get; set; }

        [IgnoreDataMember]
        decimal? SumOfClassACount { get; }
        [IgnoreDataMember]
        decimal? SumOfClassBCount { get; }

        [IgnoreDataMember]
        decimal? TotalEggCount { get; }
    }
}
