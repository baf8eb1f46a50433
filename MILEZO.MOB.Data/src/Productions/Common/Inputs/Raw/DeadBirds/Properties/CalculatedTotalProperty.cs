/*
 * Computes a read-only total of dead and selected birds for a dead-bird record from whichever pair
 * of counts the record carries.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public static class CalculatedTotalProperty
    {
        public static readonly string METADATA_ID = "calculatedtotal";
    }

    public class CalculatedTotalProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IDeadBird
    {
        protected override decimal? InternalValue
        {
            get
            {
                // The general pair wins whenever either value is non-null, with the missing one
                // taken as 0. For example, GeneralDeath 3 and GeneralSelected null give 3, even if
                // SumOfDeadCount is 10. Otherwise SumOfDeadCount 2 and SumOfSelectedCount 5 give
                // 7, and if all four are null the total is null.
                if ((Obj.DeathReason_GeneralDeath ?? Obj.DeathReason_GeneralSelected) != null)
                    return (Obj.DeathReason_GeneralDeath ?? 0) + (Obj.DeathReason_GeneralSelected ?? 0);
                else if ((Obj.SumOfDeadCount ?? Obj.SumOfSelectedCount) != null)
                    return (Obj.SumOfDeadCount ?? 0) + (Obj.SumOfSelectedCount ?? 0);
                else
                    return null;
            }
            // Assignments are discarded, so the total can only be computed, never stored.
            set
            {
            }
        }

        public CalculatedTotalProperty()
        {
            Init();
        }

        private void Init()
        {
            Metadata = new ObjMetadata
            {
                Category = "dailyinput",
                Id = CalculatedTotalProperty.METADATA_ID,
                Name = CalculatedTotalProperty.METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.DeadBirdPropertyName_DeadBird),
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_total,
                ValueType = DataType.NumericV2,
                ReadOnly = true,
            };
        }
    }
}
