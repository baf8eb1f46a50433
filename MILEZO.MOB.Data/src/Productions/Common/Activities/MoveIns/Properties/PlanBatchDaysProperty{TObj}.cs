using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveIns.Properties
{
    /// <summary>
    /// Numeric field for the planned number of batch days on a move-in. Writing it also moves the
    /// target move-out date so the two stay consistent.
    /// </summary>
    public class PlanBatchDaysProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IMoveIn
    {
        protected override decimal? InternalValue
        {
            get
            {
                if (Obj != null)
                {
                    return Obj.PlanBatchDays;
                }

                return null;
            }
            set
            {
                if (Obj != null)
                {
                    Obj.PlanBatchDays = value;

                    // The target move-out date is only recomputed when a move-in time and a day count exist.
                    // Example: move-in at midnight with 35 days gives a target 35 days of ticks
                    // later.
                    if (Obj.MoveInTick.HasValue && value.HasValue)
                    {
                        // value.Value is non-null here because of the check above.
                        Obj.TargetMoveOutTick = Obj.MoveInTick.Value + TimeSpan.FromDays((double)value.Value).Ticks;
                    }
                }
            }
        }

        public PlanBatchDaysProperty(NumericPropMetadata propMeta)
        {
            // Precision 0 keeps the day count whole. Limits and the required flag come from the
            // supplied metadata.
            Metadata = new ObjMetadata
            {
                Category = "batch",
                Id = PlanBatchDaysProperty.METADATA_ID,
                Name = PlanBatchDaysProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.MoveInPropertyCategory_Batch,
                DisplayName = ProductionsPropertyStrings.MoveInPropertyName_PlanBatchDays,
                Required = propMeta.Required,
                ValueType = DataType.Numeric,
                Precision = 0,
            };
            Min = propMeta.Min;
            Max = propMeta.Max;
        }
    }
}
