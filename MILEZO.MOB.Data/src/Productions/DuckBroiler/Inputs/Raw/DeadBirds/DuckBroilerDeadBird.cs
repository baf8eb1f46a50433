/*
 * Holds one duck-broiler dead-bird record stored through SQLite and keeps two forms of its counts
 * in step: a JSON list of reason/count pairs in DeadReasonValueList, which is what the API request
 * carries, and one nullable field per reason. ConvertDeadReasonValueListStringToObject fills the
 * fields from the JSON and sets InputByReason, and ConvertObjectToDeadReasonValueListString
 * rebuilds the JSON from the fields. The sum properties are computed from the fields on every
 * read. TotalDeath parses the JSON first when InputByReason is still null.
 */
using SQLite;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds;
using System.Collections.Generic;
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.DeadBirds
{
    /// <summary>
    /// sqlite-net skips members marked [Ignore] when mapping columns, so the three totals are
    /// recomputed on each read rather than stored.
    /// </summary>
    public class DuckBroilerDeadBird : BaseFarmModel, IDeadBird
    {
        // 整個 view 資料庫 unique key
        public string LocationId { get; set; }

        // 每筆資料操作時間
        public long? ActivityTick { get; set; }

        // 進雞單 Id
        public string MoveInId { get; set; }

        // 表示數據被輸入的來源
        public int? SourceType { get; set; }

        // 不同類型死亡原因
        public string DeadReasonValueList { get; set; }
        /// <summary>
        /// Gender is neither read from nor written to DeadReasonValueList, and ToApiModel does not
        /// send it.
        /// </summary>
        public int? Gender { get; set; }
        /// <summary>
        /// Death_* entries land in these five fields, the only ones SumOfDeadCount adds;
        /// Death_Predators maps to DeathReason_Predator and the others to the field with the same
        /// suffix.
        /// </summary>
        public decimal? DeathReason_Dead { get; set; }
        public decimal? DeathReason_CardiacDeath { get; set; }
        public decimal? DeathReason_Suffocation { get; set; }
        public decimal? DeathReason_Crushed { get; set; }
        public decimal? DeathReason_Predator { get; set; }

        /// <summary>
        /// Culled_* entries fill these nine fields, summed by SumOfSelectedCount; Culled_Skinny is
        /// stored in DeathReason_Emaciated and every other reason in the field with the same
        /// suffix.
        /// </summary>
        public decimal? DeathReason_Abnormal { get; set; }
        public decimal? DeathReason_Small { get; set; }
        public decimal? DeathReason_Emaciated { get; set; }
        public decimal? DeathReason_Cannibalism { get; set; }
        public decimal? DeathReason_LegProblem { get; set; }
        public decimal? DeathReason_Diarrhea { get; set; }
        public decimal? DeathReason_RespiratoryDiseases { get; set; }
        public decimal? DeathReason_OtherDiseases { get; set; }
        public decimal? DeathReason_OtherReasons { get; set; }

        /// <summary>
        /// Filled from Death_General and Culled_General entries, which set InputByReason to false;
        /// TotalDeath adds these two instead of the per-reason sums whenever InputByReason is not
        /// true.
        /// </summary>
        public decimal? DeathReason_GeneralDeath { get; set; }
        public decimal? DeathReason_GeneralSelected { get; set; }

        /// <summary>
        /// NULL => 舊資料
        /// TURE  => 輸入個別死亡原因的新資料
        /// FALSE => 輸入一般死亡、一般淘汰的新資料
        /// </summary>
        public bool? InputByReason { get; set; }

        // 依死亡原因輸入計算總和 (計算欄位, 不需寫回資料庫)
        [Ignore]
        public decimal? SumOfDeadCount
        {
            get
            {
                // Starts from null, the default of decimal?, and folds each death field into the
                // running total in turn, so how null fields combine is decided by
                // CalculationHelper.AddNullableValue.
                decimal? totalValue = default;

                totalValue = CalculationHelper.AddNullableValue(DeathReason_Dead, totalValue);
                totalValue = CalculationHelper.AddNullableValue(DeathReason_CardiacDeath, totalValue);
                totalValue = CalculationHelper.AddNullableValue(DeathReason_Suffocation, totalValue);
                totalValue = CalculationHelper.AddNullableValue(DeathReason_Crushed, totalValue);
                totalValue = CalculationHelper.AddNullableValue(DeathReason_Predator, totalValue);

                return totalValue;
            }
        }
        [Ignore]
        public decimal? SumOfSelectedCount
        {
            get
            {
                // Same fold as SumOfDeadCount, over the nine culled fields only; the two general
                // fields are left out.
                decimal? totalValue = default;

                totalValue = CalculationHelper.AddNullableValue(DeathReason_Abnormal, totalValue);
                totalValue = CalculationHelper.AddNullableValue(DeathReason_Small, totalValue);
                totalValue = CalculationHelper.AddNullableValue(DeathReason_Emaciated, totalValue);
                totalValue = CalculationHelper.AddNullableValue(DeathReason_Cannibalism, totalValue);
                totalValue = CalculationHelper.AddNullableValue(DeathReason_LegProblem, totalValue);
                totalValue = CalculationHelper.AddNullableValue(DeathReason_Diarrhea, totalValue);
                totalValue = CalculationHelper.AddNullableValue(DeathReason_RespiratoryDiseases, totalValue);
                totalValue = CalculationHelper.AddNullableValue(DeathReason_OtherDiseases, totalValue);
                totalValue = CalculationHelper.AddNullableValue(DeathReason_OtherReasons, totalValue);

                return totalValue;
            }
        }

        // 總死亡數 = 一般死亡 + 一般淘汰
        [Ignore]
        public decimal? TotalDeath
        {
            get
            {
                // While the flag is null, parsing DeadReasonValueList sets the fields and the flag
                // before a branch is chosen, so reading this getter can change the object's state.
                // If the list is empty or holds no recognised reason, the flag stays null and the
                // general-fields branch runs.
                if (InputByReason == null)
                { ConvertDeadReasonValueListStringToObject(); }

                decimal? totalValue = default;
                // Example: a list holding Death_Dead 3 and Culled_Small 2 sets the flag to true
                // and takes SumOfDeadCount plus SumOfSelectedCount; a list holding Death_General 4
                // and Culled_General 1 sets it to false and adds those two fields instead.
                if (InputByReason == true)
                {
                    totalValue = CalculationHelper.AddNullableValue(SumOfDeadCount, SumOfSelectedCount);
                }
                else
                {
                    totalValue = CalculationHelper.AddNullableValue(DeathReason_GeneralDeath, DeathReason_GeneralSelected);
                }

                return totalValue;
            }
        }

        /// <summary>
        /// Copies each entry's DeathCount into the field for its reason. Fields whose reason is
        /// absent keep their current values, a repeated reason keeps its last count, and reasons
        /// not named in the switch are ignored. InputByReason ends with the value set by the last
        /// recognised entry, so a list mixing specific and general reasons ends with whichever kind
        /// comes last.
        /// </summary>
        public void ConvertDeadReasonValueListStringToObject()
        {
            // A null or empty string leaves every field and InputByReason untouched.
            if (string.IsNullOrEmpty(DeadReasonValueList)) return;

            foreach (var value in ObjectToJsonExtensions.Deserialize<IEnumerable<DuckBroilerDeadAnimalValue>>(DeadReasonValueList))
            {
                switch (value.DeathReason)
                {
                    case DeathReason.Death_CardiacDeath:
                        DeathReason_CardiacDeath = value.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Death_Suffocation:
                        DeathReason_Suffocation = value.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Culled_OtherReasons:
                        DeathReason_OtherReasons = value.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Culled_LegProblem:
                        DeathReason_LegProblem = value.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Culled_Skinny:
                        DeathReason_Emaciated = value.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Culled_Diarrhea:
                        DeathReason_Diarrhea = value.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Culled_RespiratoryDiseases:
                        DeathReason_RespiratoryDiseases = value.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Culled_Abnormal:
                        DeathReason_Abnormal = value.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Culled_Small:
                        DeathReason_Small = value.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Death_Dead:
                        DeathReason_Dead = value.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Culled_OtherDiseases:
                        DeathReason_OtherDiseases = value.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Death_Crushed:
                        DeathReason_Crushed = value.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Death_Predators:
                        DeathReason_Predator = value.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Culled_Cannibalism:
                        DeathReason_Cannibalism = value.DeathCount;
                        InputByReason = true;
                        break;
                    // Only the two general reasons set the flag to false.
                    case DeathReason.Death_General:
                        DeathReason_GeneralDeath = value.DeathCount;
                        InputByReason = false;
                        break;
                    case DeathReason.Culled_General:
                        DeathReason_GeneralSelected = value.DeathCount;
                        InputByReason = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Rebuilds DeadReasonValueList from the fields in a fixed order: deaths first, then culls,
        /// then the two general counts. A field that is null or zero gets no entry, so parsing the
        /// string back later leaves that field as it was instead of resetting it. When every field
        /// is null or zero, the serialized list is empty.
        /// </summary>
        public void ConvertObjectToDeadReasonValueListString()
        {
            var valueList = new List<DuckBroilerDeadAnimalValue>();
            valueList.AddRange(CreateDeadReason(DeathReason_CardiacDeath, DeathReason.Death_CardiacDeath));
            valueList.AddRange(CreateDeadReason(DeathReason_Suffocation, DeathReason.Death_Suffocation));
            valueList.AddRange(CreateDeadReason(DeathReason_Dead, DeathReason.Death_Dead));
            valueList.AddRange(CreateDeadReason(DeathReason_Predator, DeathReason.Death_Predators));
            valueList.AddRange(CreateDeadReason(DeathReason_Crushed, DeathReason.Death_Crushed));
            valueList.AddRange(CreateDeadReason(DeathReason_OtherReasons, DeathReason.Culled_OtherReasons));
            valueList.AddRange(CreateDeadReason(DeathReason_LegProblem, DeathReason.Culled_LegProblem));
            valueList.AddRange(CreateDeadReason(DeathReason_Emaciated, DeathReason.Culled_Skinny));
            valueList.AddRange(CreateDeadReason(DeathReason_Diarrhea, DeathReason.Culled_Diarrhea));
            valueList.AddRange(CreateDeadReason(DeathReason_RespiratoryDiseases, DeathReason.Culled_RespiratoryDiseases));
            valueList.AddRange(CreateDeadReason(DeathReason_Abnormal, DeathReason.Culled_Abnormal));
            valueList.AddRange(CreateDeadReason(DeathReason_Small, DeathReason.Culled_Small));
            valueList.AddRange(CreateDeadReason(DeathReason_OtherDiseases, DeathReason.Culled_OtherDiseases));
            valueList.AddRange(CreateDeadReason(DeathReason_Cannibalism, DeathReason.Culled_Cannibalism));
            valueList.AddRange(CreateDeadReason(DeathReason_GeneralDeath, DeathReason.Death_General));
            valueList.AddRange(CreateDeadReason(DeathReason_GeneralSelected, DeathReason.Culled_General));
            DeadReasonValueList = ObjectToJsonExtensions.Serialize(valueList);
        }

        /// <summary>
        /// Yields one entry or none. The cast to int truncates toward zero, so 2.7 becomes 2, and
        /// it throws OverflowException for values outside the int range. AddRange enumerates the
        /// iterator at once, so nothing is deferred.
        /// </summary>
        private IEnumerable<DuckBroilerDeadAnimalValue> CreateDeadReason(decimal? value, DeathReason reason)
        {
            if (value.HasValue && value.Value != decimal.Zero)
            {
                yield return new DuckBroilerDeadAnimalValue
                {
                    DeathReason = reason,
                    DeathCount = (int)value.Value
                };
            }
        }
    }
}
