/*
 * Daily dead-bird input for a location. It holds a count per death reason, general dead and
 * selected counts, a reason-list string, and get-only totals that are left out of data-contract
 * serialization. IProductionDailyInputModel resolves without a using because it lives in the
 * enclosing MILEZO.MOB.Data.Productions namespace.
 */
using System.Runtime.Serialization;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds
{
    public interface IDeadBird : IProductionDailyInputModel
    {
        string MoveInId { get; set; }
        int? SourceType { get; set; }

        /// <summary>
        /// The two Convert methods at the end of the interface work against this string in opposite
        /// directions.
        /// </summary>
        string DeadReasonValueList { get; set; }
        int? Gender { get; set; }

        /// <summary>
        /// Each reason count is a nullable decimal, so a reason with no entry is null rather than
        /// 0.
        /// </summary>
        decimal? DeathReason_Dead { get; set; }
        decimal? DeathReason_CardiacDeath { get; set; }
        decimal? DeathReason_Suffocation { get; set; }
        decimal? DeathReason_Crushed { get; set; }
        decimal? DeathReason_Predator { get; set; }
        decimal? DeathReason_Abnormal { get; set; }
        decimal? DeathReason_Small { get; set; }
        decimal? DeathReason_Emaciated { get; set; }
        decimal? DeathReason_Cannibalism { get; set; }
        decimal? DeathReason_LegProblem { get; set; }
        decimal? DeathReason_Diarrhea { get; set; }
        decimal? DeathReason_RespiratoryDiseases { get; set; }
        decimal? DeathReason_OtherDiseases { get; set; }
        decimal? DeathReason_OtherReasons { get; set; }

        /// <summary>
        /// General Death count
        /// </summary>
        decimal? DeathReason_GeneralDeath { get; set; }
        /// <summary>
        /// General Selected
        /// </summary>
        decimal? DeathReason_GeneralSelected { get; set; }

        /// <summary>
        /// Input by reason or not
        /// </summary>
        bool? InputByReason { get; set; }
        /// <summary>
        /// [IgnoreDataMember] keeps these get-only totals out of data-contract serialization, so
        /// they are neither sent nor restored with the record.
        /// </summary>
        [IgnoreDataMember]
        decimal? SumOfDeadCount { get; }
        [IgnoreDataMember]
        decimal? SumOfSelectedCount { get; }

        /// <summary>
        /// Total Death (General Death + Sum of the Count for each reason)
        /// </summary>
        [IgnoreDataMember]
        decimal? TotalDeath { get;}

        void ConvertDeadReasonValueListStringToObject();
        void ConvertObjectToDeadReasonValueListString();
    }
}
