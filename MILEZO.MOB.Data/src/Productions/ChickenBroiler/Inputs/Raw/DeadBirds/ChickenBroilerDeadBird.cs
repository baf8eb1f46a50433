/*
 * Holds one broiler dead-bird record for the local SQLite store and keeps two forms of the same
 * counts in step: a serialized list of reason and count entries in DeadReasonValueList, and one
 * decimal field per death or cull reason. ConvertDeadReasonValueListStringToObject fills the
 * fields from the list, and ConvertObjectToDeadReasonValueListString rebuilds the list from the
 * fields. Edits to the fields must therefore be followed by the latter before ToApiModel builds a
 * request, since that reads only the list. InputByReason records which form the counts took: per
 * reason (true) or as two general totals (false). The computed sums are marked [Ignore], so they
 * are not stored as columns and are worked out on each read.
 */
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds;
using MILEZO.Shared.Core.Enums;
using SQLite;
using System.Collections.Generic;
using System;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds
{
    public class ChickenBroilerDeadBird : BaseFarmModel, IDeadBird
    {
        public string LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public string MoveInId { get; set; }
        public int? SourceType { get; set; }
        /// <summary>
        /// Serialized list of ChickenBroilerDeadAnimalValue entries; the DeathReason_* fields below
        /// are the unpacked form of the same data.
        /// </summary>
        public string DeadReasonValueList { get; set; }
        public int? Gender { get; set; }
        /// <summary>
        /// Each DeathReason_* field holds the count for one reason, or null when that reason has no
        /// entry. They fall into three groups: the dead group summed by SumOfDeadCount, the culled
        /// group summed by SumOfSelectedCount, and the two general totals.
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
        public decimal? DeathReason_GeneralDeath { get; set; }
        public decimal? DeathReason_GeneralSelected { get; set; }
        /// <summary>
        /// True when counts were given per reason, false when given as the two general totals, and
        /// null when no entry has been read yet; TotalDeath uses it to pick which fields to add.
        /// </summary>
        public bool? InputByReason { get; set; }

        [Ignore]
        public decimal? SumOfDeadCount
        {
            get
            {
                // Adds the five dead-group fields, starting from null and folding each one through
                // CalculationHelper.AddNullableValue; DeathReason_GeneralDeath is not part of this
                // sum.
                decimal? sum = null;
                sum = CalculationHelper.AddNullableValue(DeathReason_Dead, sum);
                sum = CalculationHelper.AddNullableValue(DeathReason_CardiacDeath, sum);
                sum = CalculationHelper.AddNullableValue(DeathReason_Suffocation, sum);
                sum = CalculationHelper.AddNullableValue(DeathReason_Crushed, sum);
                sum = CalculationHelper.AddNullableValue(DeathReason_Predator, sum);
                return sum;
            }
        }

        [Ignore]
        public decimal? SumOfSelectedCount
        {
            get
            {
                // Adds the nine culled-group fields the same way; DeathReason_GeneralSelected is
                // not included.
                decimal? sum = null;
                sum = CalculationHelper.AddNullableValue(DeathReason_Abnormal, sum);
                sum = CalculationHelper.AddNullableValue(DeathReason_Small, sum);
                sum = CalculationHelper.AddNullableValue(DeathReason_Emaciated, sum);
                sum = CalculationHelper.AddNullableValue(DeathReason_Cannibalism, sum);
                sum = CalculationHelper.AddNullableValue(DeathReason_LegProblem, sum);
                sum = CalculationHelper.AddNullableValue(DeathReason_Diarrhea, sum);
                sum = CalculationHelper.AddNullableValue(DeathReason_RespiratoryDiseases, sum);
                sum = CalculationHelper.AddNullableValue(DeathReason_OtherDiseases, sum);
                sum = CalculationHelper.AddNullableValue(DeathReason_OtherReasons, sum);
                return sum;
            }
        }

        [Ignore]
        public decimal? TotalDeath
        {
            get
            {
                // Reading TotalDeath can change the object: when InputByReason is still null, the
                // list string is unpacked first, which overwrites any reason fields that have
                // entries in it and sets InputByReason.
                if (InputByReason == null)
                {
                    ConvertDeadReasonValueListStringToObject();
                }

                decimal? total = null;
                // If InputByReason is still null after unpacking (an empty list, or only entries
                // with no matching field), the general branch is used. Example: entries Death_Dead
                // 3 and Culled_Small 2 set InputByReason to true, so the total is 3 from the dead
                // group plus 2 from the culled group, which is 5.
                if (InputByReason != null && InputByReason.Value == true)
                {
                    total = CalculationHelper.AddNullableValue(SumOfDeadCount, SumOfSelectedCount);
                }
                else
                {
                    total = CalculationHelper.AddNullableValue(DeathReason_GeneralDeath, DeathReason_GeneralSelected);
                }

                return total;
            }
        }

        public void ConvertDeadReasonValueListStringToObject()
        {
            // A null or empty string leaves every field and InputByReason as they are.
            if (string.IsNullOrEmpty(DeadReasonValueList))
            {
                return;
            }

            var deadAnimalValues = DeadReasonValueList.Deserialize<IEnumerable<ChickenBroilerDeadAnimalValue>>();
            // Only reasons present in the list are written, so fields for absent reasons keep
            // their prior values; when one reason appears twice, the later entry wins.
            foreach (var deadAnimalValue in deadAnimalValues)
            {
                switch (deadAnimalValue.DeathReason)
                {
                    case DeathReason.Death_CardiacDeath:
                        DeathReason_CardiacDeath = deadAnimalValue.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Death_Suffocation:
                        DeathReason_Suffocation = deadAnimalValue.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Culled_OtherReasons:
                        DeathReason_OtherReasons = deadAnimalValue.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Culled_LegProblem:
                        DeathReason_LegProblem = deadAnimalValue.DeathCount;
                        InputByReason = true;
                        break;
                    // Culled_Skinny entries go to DeathReason_Emaciated, and
                    // ConvertObjectToDeadReasonValueListString maps them back the same way.
                    case DeathReason.Culled_Skinny:
                        DeathReason_Emaciated = deadAnimalValue.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Culled_Diarrhea:
                        DeathReason_Diarrhea = deadAnimalValue.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Culled_RespiratoryDiseases:
                        DeathReason_RespiratoryDiseases = deadAnimalValue.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Culled_Abnormal:
                        DeathReason_Abnormal = deadAnimalValue.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Culled_Small:
                        DeathReason_Small = deadAnimalValue.DeathCount;
                        InputByReason = true;
                        break;
                    // The Death_Dead reason is kept in DeathReason_Dead.
                    case DeathReason.Death_Dead:
                        DeathReason_Dead = deadAnimalValue.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Culled_OtherDiseases:
                        DeathReason_OtherDiseases = deadAnimalValue.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Death_Crushed:
                        DeathReason_Crushed = deadAnimalValue.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Death_Predators:
                        DeathReason_Predator = deadAnimalValue.DeathCount;
                        InputByReason = true;
                        break;
                    case DeathReason.Culled_Cannibalism:
                        DeathReason_Cannibalism = deadAnimalValue.DeathCount;
                        InputByReason = true;
                        break;
                    // The two general reasons set InputByReason to false, so its final value
                    // depends on entry order: in a list with both kinds, whichever entry comes
                    // last decides it. Lists built by ConvertObjectToDeadReasonValueListString put
                    // the general entries last.
                    case DeathReason.Death_General:
                        DeathReason_GeneralDeath = deadAnimalValue.DeathCount;
                        InputByReason = false;
                        break;
                    case DeathReason.Culled_General:
                        DeathReason_GeneralSelected = deadAnimalValue.DeathCount;
                        InputByReason = false;
                        break;
                    // These reasons have no field here and are skipped; a reason that matches no
                    // case is skipped as well.
                    case DeathReason.OtherDeath:
                        break;
                    case DeathReason.MILEZO_Broiler_Death_Headcounts:
                        break;
                    case DeathReason.MILEZO_Broiler_Dead_Tokyo:
                        break;
                    case DeathReason.MILEZO_Broiler_Dead_Eggs:
                        break;
                    case DeathReason.MILEZO_Broiler_Death_BroilerBegin:
                        break;
                    case DeathReason.MILEZO_Broiler_Death_BroilerEnd:
                        break;
                    case DeathReason.MILEZO_Broiler_Death_CountError:
                        break;
                    case DeathReason.MILEZO_Broiler_BroilerDeathReasonManagement_Title:
                        break;
                }
            }
        }

        public void ConvertObjectToDeadReasonValueListString()
        {
            // Builds the entries in a fixed order, with the two general totals last, from
            // whichever fields hold a non-zero value. InputByReason is not consulted, so both
            // per-reason and general values are written if both are set.
            var deadAnimalValues = new List<ChickenBroilerDeadAnimalValue>();
            deadAnimalValues.AddRange(CreateDeadReason(DeathReason_CardiacDeath, DeathReason.Death_CardiacDeath));
            deadAnimalValues.AddRange(CreateDeadReason(DeathReason_Suffocation, DeathReason.Death_Suffocation));
            deadAnimalValues.AddRange(CreateDeadReason(DeathReason_Dead, DeathReason.Death_Dead));
            deadAnimalValues.AddRange(CreateDeadReason(DeathReason_Predator, DeathReason.Death_Predators));
            deadAnimalValues.AddRange(CreateDeadReason(DeathReason_Crushed, DeathReason.Death_Crushed));
            deadAnimalValues.AddRange(CreateDeadReason(DeathReason_OtherReasons, DeathReason.Culled_OtherReasons));
            deadAnimalValues.AddRange(CreateDeadReason(DeathReason_LegProblem, DeathReason.Culled_LegProblem));
            deadAnimalValues.AddRange(CreateDeadReason(DeathReason_Emaciated, DeathReason.Culled_Skinny));
            deadAnimalValues.AddRange(CreateDeadReason(DeathReason_Diarrhea, DeathReason.Culled_Diarrhea));
            deadAnimalValues.AddRange(CreateDeadReason(DeathReason_RespiratoryDiseases, DeathReason.Culled_RespiratoryDiseases));
            deadAnimalValues.AddRange(CreateDeadReason(DeathReason_Abnormal, DeathReason.Culled_Abnormal));
            deadAnimalValues.AddRange(CreateDeadReason(DeathReason_Small, DeathReason.Culled_Small));
            deadAnimalValues.AddRange(CreateDeadReason(DeathReason_OtherDiseases, DeathReason.Culled_OtherDiseases));
            deadAnimalValues.AddRange(CreateDeadReason(DeathReason_Cannibalism, DeathReason.Culled_Cannibalism));
            deadAnimalValues.AddRange(CreateDeadReason(DeathReason_GeneralDeath, DeathReason.Death_General));
            deadAnimalValues.AddRange(CreateDeadReason(DeathReason_GeneralSelected, DeathReason.Culled_General));

            // With every field null or zero, an empty list is serialized in place of the previous
            // string.
            DeadReasonValueList = deadAnimalValues.Serialize();
        }

        /// <summary>
        /// Yields one entry or none, so callers can pass the result straight to AddRange.
        /// </summary>
        private IEnumerable<ChickenBroilerDeadAnimalValue> CreateDeadReason(decimal? value, DeathReason reason)
        {
            // Null and zero both mean no entry. The count is cast to int, so a value of 2.7 is
            // written as 2, and a negative value is kept.
            if (value != null && value.Value != 0m)
            {
                yield return new ChickenBroilerDeadAnimalValue
                {
                    DeathReason = reason,
                    DeathCount = (int)value.Value
                };
            }
        }
    }
}
