/*
 * Holds one commercial-layer egg count as a local database row. Each count category is kept both
 * as a nullable decimal property and inside EggCountValueList, a serialized list of
 * classification/count entries. ConvertEggCountValueListStringToObject copies the list into the
 * properties and chooses InputByClassification, and ConvertObjectToEggCountValueListString writes
 * the non-zero properties back into the list. The three [Ignore] totals parse the list on first
 * read while InputByClassification is still null, so reading a total can change the properties.
 * The API conversions read EggCountValueList, not the properties, so the string must be rebuilt
 * after the properties are edited and before the row is sent.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggCounts;
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.EggCounts;
using MILEZO.Shared.Core.Enums;
using SQLite;
using System.Collections.Generic;
using System;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts
{
    public class LayerCommercialEggCount : BaseFarmModel, IEggCount
    {
        public string LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public string MoveInId { get; set; }
        /// <summary>
        /// Serialized list of LayerCommercialEggCountValue entries. It is the form exchanged with
        /// the API, and the decimal properties below are filled from it on demand. Entries with a
        /// zero count are never written into it.
        /// </summary>
        public string EggCountValueList { get; set; }

        /// <summary>
        /// Detailed Class A size counts. A parsed entry for any of these sets InputByClassification
        /// to true.
        /// </summary>
        public decimal? ClassA_XXL { get; set; }
        public decimal? ClassA_XL { get; set; }
        public decimal? ClassA_L { get; set; }
        public decimal? ClassA_M { get; set; }
        public decimal? ClassA_S { get; set; }
        public decimal? ClassA_XS { get; set; }
        /// <summary>
        /// Detailed Class B counts. ClassB_Floor and ClassB_System differ from the rest, because
        /// parsing either of them sets InputByClassification to false.
        /// </summary>
        public decimal? ClassB_CrackedEggs { get; set; }
        public decimal? ClassB_Blood { get; set; }
        public decimal? ClassB_Feces { get; set; }
        public decimal? ClassB_Stability { get; set; }
        public decimal? ClassB_PolarCapChanged { get; set; }
        public decimal? ClassB_Deposits { get; set; }
        public decimal? ClassB_Round { get; set; }
        public decimal? ClassB_Undulated { get; set; }
        public decimal? ClassB_Floor { get; set; }
        public decimal? ClassB_System { get; set; }

        /// <summary>
        /// Undivided Class A and Class B counts. Parsing either sets InputByClassification to
        /// false, and TotalEggCount uses only these two when that flag is not true.
        /// </summary>
        public decimal? ClassA_General { get; set; }
        public decimal? ClassB_General { get; set; }
        /// <summary>
        /// Null until a list with a recognised entry has been parsed. After that it reflects only
        /// the last recognised entry, so the order of entries, not their mix, decides how
        /// TotalEggCount adds up. It is not written into EggCountValueList; each parse derives it
        /// again.
        /// </summary>
        public bool? InputByClassification { get; set; }

        /// <summary>
        /// [Ignore] keeps this computed value out of the SQLite table.
        /// </summary>
        [Ignore]
        public decimal? SumOfClassACount
        {
            get
            {
                // An empty or missing list leaves the flag null, so every later read of a total
                // parses again and finds nothing.
                if(!InputByClassification.HasValue)
                {
                    this.ConvertEggCountValueListStringToObject();
                }
                // Starting from null lets the result tell "nothing entered" (null) apart from a
                // real zero. The first present value replaces null with 0 before it is added.
                decimal? result = null;
                // ClassA_General is added on top of the size counts, so a row holding both counts
                // the general figure as well. Example: ClassA_General = 5, ClassA_L = 10 and the
                // rest null gives 15; all seven null gives null.
                if (ClassA_General.HasValue)
                    result = (result ?? 0) + ClassA_General.Value;
                if (ClassA_XXL.HasValue)
                    result = (result ?? 0) + ClassA_XXL.Value;
                if (ClassA_XL.HasValue)
                    result = (result ?? 0) + ClassA_XL.Value;
                if (ClassA_L.HasValue)
                    result = (result ?? 0) + ClassA_L.Value;
                if (ClassA_M.HasValue)
                    result = (result ?? 0) + ClassA_M.Value;
                if (ClassA_S.HasValue)
                    result = (result ?? 0) + ClassA_S.Value;
                if (ClassA_XS.HasValue)
                    result = (result ?? 0) + ClassA_XS.Value;
                return result;
            }
        }

        [Ignore]
        public decimal? SumOfClassBCount
        {
            get
            {
                if (!InputByClassification.HasValue)
                {
                    this.ConvertEggCountValueListStringToObject();
                }
                decimal? result = null;
                // As for Class A, the result stays null only when all eleven Class B values are
                // null. ClassB_Floor and ClassB_System are included here even though parsing them
                // marks the row as not classified.
                if (ClassB_General.HasValue)
                    result = (result ?? 0) + ClassB_General.Value;
                if (ClassB_CrackedEggs.HasValue)
                    result = (result ?? 0) + ClassB_CrackedEggs.Value;
                if (ClassB_Blood.HasValue)
                    result = (result ?? 0) + ClassB_Blood.Value;
                if (ClassB_Feces.HasValue)
                    result = (result ?? 0) + ClassB_Feces.Value;
                if (ClassB_Stability.HasValue)
                    result = (result ?? 0) + ClassB_Stability.Value;
                if (ClassB_PolarCapChanged.HasValue)
                    result = (result ?? 0) + ClassB_PolarCapChanged.Value;
                if (ClassB_Deposits.HasValue)
                    result = (result ?? 0) + ClassB_Deposits.Value;
                if (ClassB_Round.HasValue)
                    result = (result ?? 0) + ClassB_Round.Value;
                if (ClassB_Undulated.HasValue)
                    result = (result ?? 0) + ClassB_Undulated.Value;
                if (ClassB_Floor.HasValue)
                    result = (result ?? 0) + ClassB_Floor.Value;
                if (ClassB_System.HasValue)
                    result = (result ?? 0) + ClassB_System.Value;
                return result;
            }
        }

        /// <summary>
        /// Unlike the two sums, this never returns null, because missing parts count as 0. The
        /// parse runs before the branch so that the flag is set if the list holds any recognised
        /// entry.
        /// </summary>
        [Ignore]
        public decimal? TotalEggCount
        {
            get
            {
                if (!InputByClassification.HasValue)
                {
                    this.ConvertEggCountValueListStringToObject();
                }

                // Example: the list [ClassA_L 10, ClassA_General 5] parses with the flag false, so
                // the else branch returns 5. With the entries reversed the flag is true, and this
                // branch returns 10 + 5 = 15.
                if (InputByClassification.HasValue && InputByClassification.Value == true)
                {
                    // Each sum checks the flag again, but it is no longer null here, so no second
                    // parse happens.
                    return SumOfClassACount.GetValueOrDefault() + SumOfClassBCount.GetValueOrDefault();
                }
                else
                {
                    // Reached when the flag is false or still null, so the size and defect counts,
                    // including Floor and System, are left out of the total.
                    return ClassA_General.GetValueOrDefault() + ClassB_General.GetValueOrDefault();
                }
            }
        }


        /// <summary>
        /// Assigns each entry's count to the matching property. Nothing is cleared first, so
        /// properties with no entry in the list keep whatever value they already had. An enum value
        /// without a case is skipped, and when two entries share a classification the later one
        /// wins.
        /// </summary>
        public void ConvertEggCountValueListStringToObject()
        {
            // Returning here leaves InputByClassification unchanged, which is null on a fresh
            // object.
            if (string.IsNullOrEmpty(this.EggCountValueList))
                return;

            var eggCountValues = this.EggCountValueList.Deserialize<IEnumerable<LayerCommercialEggCountValue>>();
            // The flag is overwritten on every recognised entry, so the last one decides its final
            // value.
            foreach (var eggCountValue in eggCountValues)
            {
                switch (eggCountValue.EggClassification)
                {
                    case EggClassification.ClassA_XXL:
                        this.ClassA_XXL = eggCountValue.EggCount;
                        this.InputByClassification = true;
                        break;
                    case EggClassification.ClassA_XL:
                        this.ClassA_XL = eggCountValue.EggCount;
                        this.InputByClassification = true;
                        break;
                    case EggClassification.ClassA_L:
                        this.ClassA_L = eggCountValue.EggCount;
                        this.InputByClassification = true;
                        break;
                    case EggClassification.ClassA_M:
                        this.ClassA_M = eggCountValue.EggCount;
                        this.InputByClassification = true;
                        break;
                    case EggClassification.ClassA_S:
                        this.ClassA_S = eggCountValue.EggCount;
                        this.InputByClassification = true;
                        break;
                    case EggClassification.ClassA_XS:
                        this.ClassA_XS = eggCountValue.EggCount;
                        this.InputByClassification = true;
                        break;
                    case EggClassification.ClassB_Cracked:
                        this.ClassB_CrackedEggs = eggCountValue.EggCount;
                        this.InputByClassification = true;
                        break;
                    case EggClassification.ClassB_ShellWithBlood:
                        this.ClassB_Blood = eggCountValue.EggCount;
                        this.InputByClassification = true;
                        break;
                    case EggClassification.ClassB_ShellWithFeces:
                        this.ClassB_Feces = eggCountValue.EggCount;
                        this.InputByClassification = true;
                        break;
                    case EggClassification.ClassB_ShellInstable:
                        this.ClassB_Stability = eggCountValue.EggCount;
                        this.InputByClassification = true;
                        break;
                    case EggClassification.ClassB_ShellPolarCapChanged:
                        this.ClassB_PolarCapChanged = eggCountValue.EggCount;
                        this.InputByClassification = true;
                        break;
                    case EggClassification.ClassB_ShellDeposit:
                        this.ClassB_Deposits = eggCountValue.EggCount;
                        this.InputByClassification = true;
                        break;
                    case EggClassification.ClassB_RoundShape:
                        this.ClassB_Round = eggCountValue.EggCount;
                        this.InputByClassification = true;
                        break;
                    case EggClassification.ClassB_UndulatedShape:
                        this.ClassB_Undulated = eggCountValue.EggCount;
                        this.InputByClassification = true;
                        break;
                    // Floor and System are Class B counts, but they mark the row as not
                    // classified, the same as the general counts below.
                    case EggClassification.ClassB_Floor:
                        this.ClassB_Floor = eggCountValue.EggCount;
                        this.InputByClassification = false;
                        break;
                    case EggClassification.ClassB_System:
                        this.ClassB_System = eggCountValue.EggCount;
                        this.InputByClassification = false;
                        break;
                    case EggClassification.ClassA_General:
                        this.ClassA_General = eggCountValue.EggCount;
                        this.InputByClassification = false;
                        break;
                    case EggClassification.ClassB_General:
                        this.ClassB_General = eggCountValue.EggCount;
                        this.InputByClassification = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Rebuilds EggCountValueList from the properties in a fixed order: the six Class A sizes,
        /// the eight Class B defects, Floor, System, then ClassA_General and ClassB_General. These
        /// four come last, so parsing the result back gives InputByClassification false whenever
        /// any of them is non-zero. It gives true only when just the detailed categories are
        /// non-zero.
        /// </summary>
        public void ConvertObjectToEggCountValueListString()
        {
            var EggCountValues = new List<LayerCommercialEggCountValue>();
            if (this.ClassA_XXL != null)
            {
                // Zero and null are both left out. A category set to 0 is therefore absent from
                // the list and comes back as null when a fresh object parses it.
                if (this.ClassA_XXL != 0)
                {
                    // The explicit decimal-to-int cast drops any fraction toward zero, so 12.7
                    // becomes 12. It throws OverflowException for a value outside the int range.
                    var EggCountValue = new LayerCommercialEggCountValue()
                    {
                        EggClassification = EggClassification.ClassA_XXL,
                        EggCount = (int)this.ClassA_XXL
                    };

                    EggCountValues.Add(EggCountValue);
                }
            }
            if (this.ClassA_XL != null)
            {
                if (this.ClassA_XL != 0)
                {
                    var EggCountValue = new LayerCommercialEggCountValue()
                    {
                        EggClassification = EggClassification.ClassA_XL,
                        EggCount = (int)this.ClassA_XL
                    };
                    EggCountValues.Add(EggCountValue);
                }
            }
            if (this.ClassA_L != null)
            {
                if (this.ClassA_L != 0)
                {
                    var EggCountValue = new LayerCommercialEggCountValue()
                    {
                        EggClassification = EggClassification.ClassA_L,
                        EggCount = (int)this.ClassA_L
                    };
                    EggCountValues.Add(EggCountValue);
                }
            }
            if (this.ClassA_M != null)
            {
                if (this.ClassA_M != 0)
                {
                    var EggCountValue = new LayerCommercialEggCountValue()
                    {
                        EggClassification = EggClassification.ClassA_M,
                        EggCount = (int)this.ClassA_M
                    };
                    EggCountValues.Add(EggCountValue);
                }

            }
            if (this.ClassA_S != null)
            {
                if (this.ClassA_S != 0)
                {
                    var EggCountValue = new LayerCommercialEggCountValue()
                    {
                        EggClassification = EggClassification.ClassA_S,
                        EggCount = (int)this.ClassA_S
                    };
                    EggCountValues.Add(EggCountValue);
                }
            }
            if (this.ClassA_XS != null)
            {
                if (this.ClassA_XS != 0)
                {
                    var EggCountValue = new LayerCommercialEggCountValue()
                    {
                        EggClassification = EggClassification.ClassA_XS,
                        EggCount = (int)this.ClassA_XS
                    };
                    EggCountValues.Add(EggCountValue);
                }
            }
            if (this.ClassB_CrackedEggs != null)
            {
                if (this.ClassB_CrackedEggs != 0)
                {
                    var EggCountValue = new LayerCommercialEggCountValue()
                    {
                        EggClassification = EggClassification.ClassB_Cracked,
                        EggCount = (int)this.ClassB_CrackedEggs
                    };
                    EggCountValues.Add(EggCountValue);
                }
            }
            if (this.ClassB_Blood != null)
            {
                if (this.ClassB_Blood != 0)
                {
                    var EggCountValue = new LayerCommercialEggCountValue()
                    {
                        EggClassification = EggClassification.ClassB_ShellWithBlood,
                        EggCount = (int)this.ClassB_Blood
                    };
                    EggCountValues.Add(EggCountValue);
                }
            }
            if (this.ClassB_Feces != null)
            {
                if (this.ClassB_Feces != 0)
                {
                    var EggCountValue = new LayerCommercialEggCountValue()
                    {
                        EggClassification = EggClassification.ClassB_ShellWithFeces,
                        EggCount = (int)this.ClassB_Feces
                    };
                    EggCountValues.Add(EggCountValue);
                }
            }

            if (this.ClassB_Stability != null)
            {
                if (this.ClassB_Stability != 0)
                {
                    var EggCountValue = new LayerCommercialEggCountValue()
                    {
                        EggClassification = EggClassification.ClassB_ShellInstable,
                        EggCount = (int)this.ClassB_Stability
                    };
                    EggCountValues.Add(EggCountValue);
                }
            }
            if (this.ClassB_PolarCapChanged != null)
            {
                if (this.ClassB_PolarCapChanged != 0)
                {
                    var EggCountValue = new LayerCommercialEggCountValue()
                    {
                        EggClassification = EggClassification.ClassB_ShellPolarCapChanged,
                        EggCount = (int)this.ClassB_PolarCapChanged
                    };
                    EggCountValues.Add(EggCountValue);
                }
            }
            if (this.ClassB_Deposits != null)
            {
                if (this.ClassB_Deposits != 0)
                {
                    var EggCountValue = new LayerCommercialEggCountValue()
                    {
                        EggClassification = EggClassification.ClassB_ShellDeposit,
                        EggCount = (int)this.ClassB_Deposits
                    };
                    EggCountValues.Add(EggCountValue);
                }
            }
            if (this.ClassB_Round != null)
            {
                if (this.ClassB_Round != 0)
                {
                    var EggCountValue = new LayerCommercialEggCountValue()
                    {
                        EggClassification = EggClassification.ClassB_RoundShape,
                        EggCount = (int)this.ClassB_Round
                    };
                    EggCountValues.Add(EggCountValue);
                }
            }
            if (this.ClassB_Undulated != null)
            {
                if (this.ClassB_Undulated != 0)
                {
                    var EggCountValue = new LayerCommercialEggCountValue()
                    {
                        EggClassification = EggClassification.ClassB_UndulatedShape,
                        EggCount = (int)this.ClassB_Undulated
                    };
                    EggCountValues.Add(EggCountValue);
                }
            }
            if (this.ClassB_Floor != null)
            {
                if (this.ClassB_Floor != 0)
                {
                    var EggCountValue = new LayerCommercialEggCountValue()
                    {
                        EggClassification = EggClassification.ClassB_Floor,
                        EggCount = (int)this.ClassB_Floor
                    };
                    EggCountValues.Add(EggCountValue);
                }
            }
            if (this.ClassB_System != null)
            {
                if (this.ClassB_System != 0)
                {
                    var EggCountValue = new LayerCommercialEggCountValue()
                    {
                        EggClassification = EggClassification.ClassB_System,
                        EggCount = (int)this.ClassB_System
                    };
                    EggCountValues.Add(EggCountValue);
                }
            }

            if (this.ClassA_General != null)
            {
                if (this.ClassA_General != 0)
                {
                    var EggCountValue = new LayerCommercialEggCountValue()
                    {
                        EggClassification = EggClassification.ClassA_General,
                        EggCount = (int)this.ClassA_General
                    };
                    EggCountValues.Add(EggCountValue);
                }
            }
            if (this.ClassB_General != null)
            {
                if (this.ClassB_General != 0)
                {
                    var EggCountValue = new LayerCommercialEggCountValue()
                    {
                        EggClassification = EggClassification.ClassB_General,
                        EggCount = (int)this.ClassB_General
                    };
                    EggCountValues.Add(EggCountValue);
                }
            }

            // The whole list is replaced, even when every property is null or zero and the list is
            // empty.
            this.EggCountValueList = EggCountValues.Serialize();
        }
    }
}
