/*
 * Holds one daily dead-bird record as a SQLite-mapped model. It keeps the death counts two ways:
 * as a serialized reason list in DeadReasonValueList, and as one nullable decimal field per
 * reason. ConvertDeadReasonValueListStringToObject unpacks the list into the fields and sets
 * InputByReason. ConvertObjectToDeadReasonValueListString packs the non-zero fields back into the
 * string, so whichever side changed last must be converted toward the other. The computed totals
 * carry [Ignore] so SQLite does not map them to columns, and TotalDeath uses InputByReason to
 * choose between the per-reason sums and the two general counts.
 */
using System.Collections.Generic;
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds;
using MILEZO.Shared.Core.Enums;
using SQLite;
using System;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.DeadBirds
{
    public class LayerCommercialDeadBird : BaseFarmModel, IDeadBird, IProductionDailyInputModel

    {
        public string LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public string MoveInId { get; set; }
        public int? SourceType { get; set; }
        /// <summary>
        /// Serialized list of reason and count entries; it and the DeathReason_ fields describe the
        /// same data and are kept in step by the two Convert methods.
        /// </summary>
        public string DeadReasonValueList { get; set; }

		public int? Gender { get; set; }

        /// <summary>
        /// Per-reason counts: the five from Dead to Predator feed SumOfDeadCount, and the nine from
        /// Abnormal to OtherReasons feed SumOfSelectedCount.
        /// </summary>
        public decimal? DeathReason_Dead { get; set; }
        public decimal? DeathReason_CardiacDeath { get; set; }
        public decimal? DeathReason_Suffocation { get; set; }
        public decimal? DeathReason_Crushed { get; set; }
        public decimal? DeathReason_Predator { get; set; }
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
        /// General counts that TotalDeath uses in place of the per-reason fields whenever
        /// InputByReason is not true.
        /// </summary>
        public decimal? DeathReason_GeneralDeath { get; set; }
		public decimal? DeathReason_GeneralSelected { get; set; }
        /// <summary>
        /// TotalDeath treats null as a cue to parse DeadReasonValueList first; after that, true
        /// selects the per-reason sums, and false or a still-null value selects the general counts.
        /// </summary>
        public bool? InputByReason { get; set; }

        /// <summary>
        /// Combines the five fields that pair with Death_ reasons, starting from a null total and
        /// using AddNullableValue; culled reasons and general counts are not part of it.
        /// </summary>
        [Ignore]
        public decimal? SumOfDeadCount
        {
            get
            {
                var total = default(decimal?);
                total = CalculationHelper.AddNullableValue(DeathReason_Dead, total);
                total = CalculationHelper.AddNullableValue(DeathReason_CardiacDeath, total);
                total = CalculationHelper.AddNullableValue(DeathReason_Suffocation, total);
                total = CalculationHelper.AddNullableValue(DeathReason_Crushed, total);
                total = CalculationHelper.AddNullableValue(DeathReason_Predator, total);
                return total;
            }
        }

        /// <summary>
        /// Combines the nine fields that pair with Culled_ reasons, including Emaciated for
        /// Culled_Skinny; the general counts are never part of it.
        /// </summary>
        [Ignore]
        public decimal? SumOfSelectedCount
        {
            get
            {
                var total = default(decimal?);
                total = CalculationHelper.AddNullableValue(DeathReason_Abnormal, total);
                total = CalculationHelper.AddNullableValue(DeathReason_Small, total);
                total = CalculationHelper.AddNullableValue(DeathReason_Emaciated, total);
                total = CalculationHelper.AddNullableValue(DeathReason_Cannibalism, total);
                total = CalculationHelper.AddNullableValue(DeathReason_LegProblem, total);
                total = CalculationHelper.AddNullableValue(DeathReason_Diarrhea, total);
                total = CalculationHelper.AddNullableValue(DeathReason_RespiratoryDiseases, total);
                total = CalculationHelper.AddNullableValue(DeathReason_OtherDiseases, total);
                total = CalculationHelper.AddNullableValue(DeathReason_OtherReasons, total);
                return total;
            }
        }



        [Ignore]
        public decimal? TotalDeath
        {
            get
            {
                // The getter has a side effect: while InputByReason is null it parses
                // DeadReasonValueList, which overwrites the matching fields and may set the flag.
                // If the string is null or empty, the flag stays null and the general branch below
                // is taken.
                if (!InputByReason.HasValue)
                {
                    ConvertDeadReasonValueListStringToObject();
                }
                var total = default(decimal?);
                // Example: with InputByReason true, Dead 3, Crushed 2 and Small 1, SumOfDeadCount
                // is 5, SumOfSelectedCount is 1 and the total is 6; values in the general fields
                // are ignored in this branch.
                if (InputByReason.HasValue && InputByReason.Value)
                {
                    total = CalculationHelper.AddNullableValue(SumOfDeadCount, SumOfSelectedCount);
                }
                else
                {
                    // Reached for false and also for a flag still null after parsing, so a record
                    // with no list and no flag reports only the general counts.
                    total = CalculationHelper.AddNullableValue(DeathReason_GeneralDeath, DeathReason_GeneralSelected);
                }

                return total;
            }
        }

        /// <summary>
        /// Fields whose reason does not appear in the list keep their current values; nothing is
        /// cleared before the entries are applied.
        /// </summary>
        public void ConvertDeadReasonValueListStringToObject()
        {
            // A null or empty string changes nothing, including InputByReason.
            if (string.IsNullOrEmpty(DeadReasonValueList))
            {
                return;
            }

            var deadReasons = DeadReasonValueList.Deserialize<IEnumerable<LayerCommercialDeadAnimalValue>>();

            // Entries are applied in list order, so a repeated reason keeps its last count, and a
            // reason with no case below is skipped.
            foreach (var value in deadReasons)
            {
                switch (value.DeathReason)
                {
                    // Every per-reason case sets InputByReason true and both general cases set it
                    // false, so the flag ends as the last matched entry chose. For example, a list
                    // ending in a Death_General entry gives false even when per-reason entries
                    // came before it.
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
                    // Culled_Skinny is stored in the Emaciated field and Death_Predators below in
                    // Predator; ConvertObjectToDeadReasonValueListString uses the same pairs, so
                    // the mapping survives a round trip.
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
        /// Replaces DeadReasonValueList with entries built from the fields. Per-reason and general
        /// fields are both written whatever InputByReason holds, and null or zero fields produce no
        /// entry.
        /// </summary>
        public void ConvertObjectToDeadReasonValueListString()
        {
            var deadReasons = new List<LayerCommercialDeadAnimalValue>();
            deadReasons.AddRange(CreateDeadReason(DeathReason_CardiacDeath, DeathReason.Death_CardiacDeath));
            deadReasons.AddRange(CreateDeadReason(DeathReason_Suffocation, DeathReason.Death_Suffocation));
            deadReasons.AddRange(CreateDeadReason(DeathReason_Dead, DeathReason.Death_Dead));
            deadReasons.AddRange(CreateDeadReason(DeathReason_Predator, DeathReason.Death_Predators));
            deadReasons.AddRange(CreateDeadReason(DeathReason_Crushed, DeathReason.Death_Crushed));
            deadReasons.AddRange(CreateDeadReason(DeathReason_OtherReasons, DeathReason.Culled_OtherReasons));
            deadReasons.AddRange(CreateDeadReason(DeathReason_LegProblem, DeathReason.Culled_LegProblem));
            deadReasons.AddRange(CreateDeadReason(DeathReason_Emaciated, DeathReason.Culled_Skinny));
            deadReasons.AddRange(CreateDeadReason(DeathReason_Diarrhea, DeathReason.Culled_Diarrhea));
            deadReasons.AddRange(CreateDeadReason(DeathReason_RespiratoryDiseases, DeathReason.Culled_RespiratoryDiseases));
            deadReasons.AddRange(CreateDeadReason(DeathReason_Abnormal, DeathReason.Culled_Abnormal));
            deadReasons.AddRange(CreateDeadReason(DeathReason_Small, DeathReason.Culled_Small));
            deadReasons.AddRange(CreateDeadReason(DeathReason_OtherDiseases, DeathReason.Culled_OtherDiseases));
            deadReasons.AddRange(CreateDeadReason(DeathReason_Cannibalism, DeathReason.Culled_Cannibalism));
            // The general entries go last, so if the list is read back in this order, any non-zero
            // general count leaves InputByReason false after parsing.
            deadReasons.AddRange(CreateDeadReason(DeathReason_GeneralDeath, DeathReason.Death_General));
            deadReasons.AddRange(CreateDeadReason(DeathReason_GeneralSelected, DeathReason.Culled_General));

            DeadReasonValueList = deadReasons.Serialize();
        }

        /// <summary>
        /// Yields one entry for a non-null, non-zero value and nothing otherwise, so AddRange
        /// accepts the result either way.
        /// </summary>
        private IEnumerable<LayerCommercialDeadAnimalValue> CreateDeadReason(decimal? value, DeathReason reason)
        {
            if (value.HasValue && value.Value != 0)
            {
                // The decimal is cast to int, which drops any fraction toward zero (2.7 becomes
                // 2), and a value outside the int range throws OverflowException.
                yield return new LayerCommercialDeadAnimalValue()
                {
                    DeathReason = reason,
                    DeathCount = (int)value.Value
                };
            }

        }

    }
}
