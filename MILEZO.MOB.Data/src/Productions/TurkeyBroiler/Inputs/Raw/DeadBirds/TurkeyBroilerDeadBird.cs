/*
 * Holds a dead-bird record whose per-reason counts exist twice: as separate nullable fields and as
 * a serialized list in DeadReasonValueList. ConvertDeadReasonValueListStringToObject fills the
 * fields from that list, and ConvertObjectToDeadReasonValueListString rebuilds the list from the
 * fields. A caller must run the matching conversion before reading the fields or after editing
 * them. The fields form three groups: five death counts, nine culled counts and two general
 * counts. InputByReason picks which of these TotalDeath adds up. The summed properties carry
 * SQLite's Ignore attribute, so they are computed on read and never stored as columns.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using SQLite;
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds
{
    public class TurkeyBroilerDeadBird : BaseFarmModel, IDeadBird
	{
        public string LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public string MoveInId { get; set; }
        public int? SourceType { get; set; }

        /// <summary>
        /// Serialized list of TurkeyBroilerDeadAnimalValue entries, each with a gender, a reason
        /// and a count. The reason fields below only mirror it after one of the conversion methods
        /// has run.
        /// </summary>
        public string DeadReasonValueList { get; set; }

        /// <summary>
        /// One gender for the whole record. Parsing copies it from every entry, so the last entry
        /// wins. While it is null, serializing writes no entries at all.
        /// </summary>
        public int? Gender { get; set; }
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
        /// General fields hold totals entered without a reason breakdown. TotalDeath uses them only
        /// when InputByReason is not true.
        /// </summary>
        public decimal? DeathReason_GeneralDeath { get; set; }
        public decimal? DeathReason_GeneralSelected { get; set; }
        /// <summary>
        /// Set by parsing: each specific-reason entry sets it true and each general entry sets it
        /// false, so the last matching entry in the list decides. Null means no list has been
        /// parsed yet or no entry matched.
        /// </summary>
        public bool? InputByReason { get; set; }


        /// <summary>
        /// Adds the five Death_* reason counts through CalculationHelper.AddNullableValue, starting
        /// from null.
        /// </summary>
        [IgnoreAttribute]
        public decimal? SumOfDeadCount
        {
            get
            {
                decimal? total = null;

                total = CalculationHelper.AddNullableValue(DeathReason_Dead, total);
                total = CalculationHelper.AddNullableValue(DeathReason_CardiacDeath, total);
                total = CalculationHelper.AddNullableValue(DeathReason_Suffocation, total);
                total = CalculationHelper.AddNullableValue(DeathReason_Crushed, total);
                total = CalculationHelper.AddNullableValue(DeathReason_Predator, total);

                return total;
            }
        }

        /// <summary>
        /// Adds the nine culled reason counts the same way SumOfDeadCount does.
        /// </summary>
        [IgnoreAttribute]
        public decimal? SumOfSelectedCount
        {
            get
            {
                decimal? total = null;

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

        /// <summary>
        /// Returns one of two totals: the reason sums when InputByReason is true, otherwise the two
        /// general fields. Specific and general counts are never added together.
        /// </summary>
        [IgnoreAttribute]
        public decimal? TotalDeath
        {
            get
            {
                // A null flag means the fields may not be filled yet, so the list is parsed on
                // first read. If the list is empty or has no known reason, the flag stays null,
                // the general branch runs, and the next read parses again.
                if (InputByReason == null)
                {
                    ConvertDeadReasonValueListStringToObject();
                }

                decimal? total = null;
                if (InputByReason != null && InputByReason.Value)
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

        /// <summary>
        /// Copies each list entry into the field for its reason. Fields with no entry keep their
        /// current values, and a later duplicate of a reason overwrites an earlier one. An unknown
        /// reason changes only Gender. Example: entries Death_Dead 3 and Culled_Small 2 set
        /// DeathReason_Dead to 3, DeathReason_Small to 2 and InputByReason to true.
        /// </summary>
        public void ConvertDeadReasonValueListStringToObject()
        {
            // A null or empty list leaves every field, Gender and InputByReason unchanged.
            if (string.IsNullOrEmpty(DeadReasonValueList))
            {
                return;
            }

            var deadReasons = DeadReasonValueList.Deserialize<IEnumerable<TurkeyBroilerDeadAnimalValue>>();
            foreach (var value in deadReasons)
            {
                Gender = (int)value.Gender;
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
                    // Culled_Skinny is stored in DeathReason_Emaciated. The reverse mapping in
                    // ConvertObjectToDeadReasonValueListString must keep the same pairing.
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
                    // A general entry turns InputByReason back to false even after specific
                    // entries, so TotalDeath then uses the general fields.
                    case DeathReason.Death_General:
                        DeathReason_GeneralDeath = value.DeathCount;
                        InputByReason = false;
                        break;
                    case DeathReason.Culled_General:
                        DeathReason_GeneralSelected = value.DeathCount;
                        InputByReason = false;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Rebuilds DeadReasonValueList from all sixteen reason fields, general ones included,
        /// whatever InputByReason says. Null and zero counts are dropped, so they do not return as
        /// entries, and a later parse leaves those fields as they are.
        /// </summary>
        public void ConvertObjectToDeadReasonValueListString()
        {
            var values = new List<TurkeyBroilerDeadAnimalValue>();

            values.AddRange(CreateDeadReason(DeathReason_CardiacDeath, DeathReason.Death_CardiacDeath));
            values.AddRange(CreateDeadReason(DeathReason_Suffocation, DeathReason.Death_Suffocation));
            values.AddRange(CreateDeadReason(DeathReason_Dead, DeathReason.Death_Dead));
            values.AddRange(CreateDeadReason(DeathReason_Predator, DeathReason.Death_Predators));
            values.AddRange(CreateDeadReason(DeathReason_Crushed, DeathReason.Death_Crushed));
            values.AddRange(CreateDeadReason(DeathReason_OtherReasons, DeathReason.Culled_OtherReasons));
            values.AddRange(CreateDeadReason(DeathReason_LegProblem, DeathReason.Culled_LegProblem));
            values.AddRange(CreateDeadReason(DeathReason_Emaciated, DeathReason.Culled_Skinny));
            values.AddRange(CreateDeadReason(DeathReason_Diarrhea, DeathReason.Culled_Diarrhea));
            values.AddRange(CreateDeadReason(DeathReason_RespiratoryDiseases, DeathReason.Culled_RespiratoryDiseases));
            values.AddRange(CreateDeadReason(DeathReason_Abnormal, DeathReason.Culled_Abnormal));
            values.AddRange(CreateDeadReason(DeathReason_Small, DeathReason.Culled_Small));
            values.AddRange(CreateDeadReason(DeathReason_OtherDiseases, DeathReason.Culled_OtherDiseases));
            values.AddRange(CreateDeadReason(DeathReason_Cannibalism, DeathReason.Culled_Cannibalism));
            values.AddRange(CreateDeadReason(DeathReason_GeneralDeath, DeathReason.Death_General));
            values.AddRange(CreateDeadReason(DeathReason_GeneralSelected, DeathReason.Culled_General));

            // Replaces the previous list string completely. With Gender null every entry is
            // skipped and an empty list is serialized.
            DeadReasonValueList = values.Serialize();
        }

        /// <summary>
        /// Yields zero or one entry, which lets the caller AddRange every field the same way. The
        /// count is cast to int, dropping any fraction: 2.7 is stored as 2.
        /// </summary>
        private IEnumerable<TurkeyBroilerDeadAnimalValue> CreateDeadReason(decimal? value, DeathReason reason)
        {
            if (value.HasValue && value.Value != 0 && Gender != null)
            {
                var item = new TurkeyBroilerDeadAnimalValue
                {
                    Gender = (MILEZO.Shared.Core.Enums.Gender)(Gender.Value),
                    DeathReason = reason,
                    DeathCount = (int)(value.Value)
                };

                yield return item;
            }
        }
    }
}
