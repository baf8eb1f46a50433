/*
 * Turns one question's answer counts into a percentage and an AssessmentState. Callers get a
 * grader from GraderFactory by production type, then call CalculateDetail with the question's
 * order, the chosen selection value, the sample count and how many samples received that
 * selection. The grader keeps no state, so one instance can be reused. The thresholds are picked
 * first by selectionValue and then by order, and every comparison is a strict greater-than, so a
 * percentage equal to a threshold falls into the milder state.
 */
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Assessment.Enums;

namespace MILEZO.Shared.Plugins.Assessment.Grader
{
    public class GraderFactory
    {
        /// <summary>
        /// The switch has only a default arm, so every ProductionType value yields a new
        /// LayerCommercialGrader.
        /// </summary>
        public static IAssessmentTypeGrader Get(ProductionType productionType)
        {
            switch (productionType)
            {
                default:
                    return new LayerCommercialGrader();
            }
        }
    }

    /// <summary>
    /// GradeState keeps its default, AssessmentState.Undefined, when CalculateDetail matches no
    /// branch.
    /// </summary>
    public class GraderResult
    {
        public int GradePercentage { get; set; }
        public AssessmentState GradeState { get; set; }
    }

    public interface IAssessmentTypeGrader
    {
        /// <summary>
        /// Implementations receive raw counts and derive the percentage themselves.
        /// </summary>
        GraderResult CalculateDetail(int order, int selectionValue, int sampleCount, int gradeCount);
    }

    public class LayerCommercialGrader : IAssessmentTypeGrader
    {
        /// <summary>
        /// Selection value 0 is always Good; 1 and 2 choose a threshold pair by order; any other
        /// selection value, or an order above 21 under 1 or 2, returns with GradeState still
        /// Undefined while GradePercentage is set. Negative orders reach the final order &lt;= 21
        /// branch of selections 1 and 2.
        /// </summary>
        public GraderResult CalculateDetail(int order, int selectionValue, int sampleCount, int gradeCount)
        {
            // Truncates toward zero, so 7 of 30 gives 23.33 and becomes 23. A sampleCount of 0
            // makes the division produce infinity or NaN, and the int cast of that value is
            // not defined.
            var result = new GraderResult
            {
                GradePercentage = (int)((double)gradeCount * 100 / sampleCount)
            };

            // Tested before any threshold, so a zero selection is Good even at 100 percent.
            if (selectionValue == 0) //good
            {
                result.GradeState = AssessmentState.Good;
            }
            else if (selectionValue == 1) //grade A 
            {
                // Order 18 under selection 1 is Good at any percentage; because it is tested
                // first, the catch-all branch below never grades it.
                if (order == 18) //faeces
                {
                    result.GradeState = AssessmentState.Good;
                }
                else if (order == 0 || order == 1) //fertility, enough 
                {
                    // Example: 20 of 30 gives 66, above 50 but not above 70, so AttentionRequired;
                    // exactly 70 also stays AttentionRequired.
                    if (result.GradePercentage > 70)
                    {
                        result.GradeState = AssessmentState.ActionRequired;
                    }
                    else if (result.GradePercentage > 50)
                    {
                        result.GradeState = AssessmentState.AttentionRequired;
                    }
                    else
                    {
                        result.GradeState = AssessmentState.Good;
                    }
                }
                else if (order == 20) //wing lacerations, pluck mark
                {
                    // Example: 5 of 60 gives 8, above 5 but not above 10, so AttentionRequired.
                    if (result.GradePercentage > 10)
                    {
                        result.GradeState = AssessmentState.ActionRequired;
                    }
                    else if (result.GradePercentage > 5)
                    {
                        result.GradeState = AssessmentState.AttentionRequired;
                    }
                    else
                    {
                        result.GradeState = AssessmentState.Good;
                    }
                }
                else if (order == 2 || order == 3) //vent prolapse, egg peritonitis
                {
                    // Example: 1 of 30 truncates to 3, not above 3, so AttentionRequired; 2 of 30
                    // gives 6, so ActionRequired; 1 of 200 truncates to 0, so Good.
                    if (result.GradePercentage > 3)
                    {
                        result.GradeState = AssessmentState.ActionRequired;
                    }
                    else if (result.GradePercentage > 0)
                    {
                        result.GradeState = AssessmentState.AttentionRequired;
                    }
                    else
                    {
                        result.GradeState = AssessmentState.Good;
                    }
                }
                else if (order == 4 || order == 6) //toeing-in, hasel-like,
                {
                    if (result.GradePercentage > 80)
                    {
                        result.GradeState = AssessmentState.ActionRequired;
                    }
                    else if (result.GradePercentage > 50)
                    {
                        result.GradeState = AssessmentState.AttentionRequired;
                    }
                    else
                    {
                        result.GradeState = AssessmentState.Good;
                    }
                }
                else if (order == 5 || order == 17 || order == 19) //out-turned toes, hock burn, footpad dermatitis
                {
                    // Orders 17 and 19 share this pair here, but under selection 2 order 17 is
                    // grouped with 18 instead.
                    if (result.GradePercentage > 30)
                    {
                        result.GradeState = AssessmentState.ActionRequired;
                    }
                    else if (result.GradePercentage > 10)
                    {
                        result.GradeState = AssessmentState.AttentionRequired;
                    }
                    else
                    {
                        result.GradeState = AssessmentState.Good;
                    }
                }
                else if (order == 7 || order == 9 || order == 12) //leg abnormalities, dented keel, bumble foot
                {
                    if (result.GradePercentage > 50)
                    {
                        result.GradeState = AssessmentState.ActionRequired;
                    }
                    else if (result.GradePercentage > 30)
                    {
                        result.GradeState = AssessmentState.AttentionRequired;
                    }
                    else
                    {
                        result.GradeState = AssessmentState.Good;
                    }
                }
                else if (order <= 21) //-> last
                {
                    // Catch-all for orders up to 21 not listed above (8, 10, 11, 13 to 16, 21 and
                    // negatives). Example: 3 of 30 gives 10, above 5 but not above 30, so
                    // AttentionRequired.
                    if (result.GradePercentage > 30)
                    {
                        result.GradeState = AssessmentState.ActionRequired;
                    }
                    else if (result.GradePercentage > 5)
                    {
                        result.GradeState = AssessmentState.AttentionRequired;
                    }
                    else
                    {
                        result.GradeState = AssessmentState.Good;
                    }
                }
            }
            else if (selectionValue == 2) //grade B action required, fail
            {
                // Selection 2 has only two outcomes, ActionRequired or Good; it never yields
                // AttentionRequired.
                if (order == 17 || order == 18) //hock burn, faeces
                {
                    // Any percentage that survives truncation as nonzero is enough, so 1 of 100 is
                    // ActionRequired while 1 of 101 truncates to 0 and is Good.
                    if (result.GradePercentage > 0)
                    {
                        result.GradeState = AssessmentState.ActionRequired;
                    }
                    else
                    {
                        result.GradeState = AssessmentState.Good;
                    }
                }
                else if (order == 4 || order == 6) //toeing-in, has-like
                {
                    if (result.GradePercentage > 30)
                    {
                        result.GradeState = AssessmentState.ActionRequired;
                    }
                    else
                    {
                        result.GradeState = AssessmentState.Good;
                    }
                }
                else if (order == 0 || order == 1 || order == 7 || order == 9 || order == 12) //fertility, enough feed
                {
                    // Example: 2 of 30 gives 6, above 5, so ActionRequired; 1 of 30 gives 3, so
                    // Good.
                    if (result.GradePercentage > 5)
                    {
                        result.GradeState = AssessmentState.ActionRequired;
                    }
                    else
                    {
                        result.GradeState = AssessmentState.Good;
                    }
                }
                else if (order <= 21) //-> last
                {
                    //remaining
                    if (result.GradePercentage > 3)
                    {
                        // Reached for orders 2, 3, 5, 8, 10, 11, 13 to 16, 19, 20, 21 and
                        // negatives once the percentage exceeds 3.
                        result.GradeState = AssessmentState.ActionRequired;
                    }
                    else
                    {
                        result.GradeState = AssessmentState.Good;
                    }
                }
            }
            return result;
        }
    }
}
