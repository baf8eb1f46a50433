using System;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MOB.Common.Data.Helper;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveIns.Properties
{
    public static class TargetMoveOutDateProperty
    {
        public static readonly string METADATA_ID = "targetmoveoutdate";
    }

    /// <summary>
    /// Date field for the target move-out. It keeps PlanBatchDays equal to the whole farm-local
    /// days between move-in and target move-out.
    /// </summary>
    public class TargetMoveOutDateProperty<TObj> : BaseTypeDateTimeObjProperty<TObj>
        where TObj : class, IMoveIn
    {
        private TObj mObj;

        private int mPlanBatchDays;

        protected override long? InternalTicksValue
        {
            get { return Obj.TargetMoveOutTick; }
            set
            {
                // The day count is recalculated right after so both fields agree.
                Obj.TargetMoveOutTick = value;
                UpdatePlanBatchDay();
            }
        }

        public override TObj Obj
        {
            get { return mObj; }
            set
            {
                // Assigning a new object re-derives PlanBatchDays from its stored dates.
                // Reassigning the same object does nothing.
                if (mObj != value)
                {
                    mObj = value;

                    UpdatePlanBatchDay();
                }
            }
        }

        public TargetMoveOutDateProperty(
            FarmTimeZoneHelper farmTimeZoneHelper,
            TickPropMetadata propMeta,
            int planBatchDays
        ) : base(farmTimeZoneHelper)
        {
            mPlanBatchDays = planBatchDays;
            
            Metadata = new ObjMetadata
            {
                Category = "batch",
                Id = TargetMoveOutDateProperty.METADATA_ID,
                Name = TargetMoveOutDateProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.MoveInPropertyCategory_Batch,
                DisplayName = ProductionsPropertyStrings.MoveInPropertyName_TargetMoveOutDate,
                Required = propMeta.Required,
                ValueType = DataType.Date
            };

            // The allowed range runs from the start of today to the end of today plus the plan
            // days, in the farm time zone. Example: 40 plan days allows up to 40 days ahead.
            TzMin = DateTimeHelper.StartOfToday(TzInfo);
            TzMax = DateTimeHelper.EndOfToday(TzInfo).AddDays(mPlanBatchDays);

        }

        /// <summary>
        /// Moves the allowed range and the target move-out date when the move-in date changes.
        /// Nothing changes while PlanBatchDays is empty.
        /// </summary>
        public void UpdateWhenMoveInDateUpdated(DateTime newMoveInDate)
        {
            if (Obj.PlanBatchDays.HasValue)
            {
                TzMin = newMoveInDate;
                TzMax = DateTimeHelper.EndOfDay(TzMin).AddDays(mPlanBatchDays);

                // Note: Move-In date (MoveInTicks) and target move-out date is in UTC. So, needed to calculate back UTC to ensure that the rule count the same day.
                // Example: MoveInDate = 24-May, "Plan" = 1 - TargetMoveOutTicks = 25-May
                var newTargetMoveOut = newMoveInDate.AddDays((double)Obj.PlanBatchDays.Value);
                // The target is computed in farm-local time and then stored as UTC ticks, like the
                // move-in ticks.
                Obj.TargetMoveOutTick = mFarmTimeZoneHelper.ConvertTimeToUtc(newTargetMoveOut, TzInfo).Ticks;
                
            }
        }

        private void UpdatePlanBatchDay()
        {
            if (Obj.TargetMoveOutTick.HasValue)
            {
                if (Obj.MoveInTick.HasValue)
                {
                    // Note: Move-In date (MoveInTicks) and target move-out date is in UTC. So, needed to calculate back UTC to ensure that the rule count the same day.
                    // Example: MoveInDate = 24-May, "Plan" = 1 - TargetMoveOutTicks = 25-May
                    var farmTimeZoneInfo = mFarmTimeZoneHelper.FarmTimeZoneInfo;
                    // Both dates are cut to the start of their farm-local day, so the time of day
                    // does not affect the count. Example: 24 May 23:00 to 25 May 01:00 counts as 1
                    // day.
                    var targetMoveOut = DateTimeHelper.StartOfDay(DateTimeHelper.ToDateTimeInTimeZone(Obj.TargetMoveOutTick.Value, farmTimeZoneInfo));
                    var moveIn = DateTimeHelper.StartOfDay(DateTimeHelper.ToDateTimeInTimeZone(Obj.MoveInTick.Value, farmTimeZoneInfo));

                    Obj.PlanBatchDays = (decimal)(targetMoveOut - moveIn).Days;
                }
            }
        }
    }
}
