/*
 * Holds the data shapes for a production batch. ProductionDailyDatas pairs the batch's move
 * history with per-day DailyData records, ProductionData carries its root, split and move-in
 * facts, and MoveInfo entries tie a LocationId and activity to an inclusive batch-day range.
 * ProductionMoveInfos gathers those entries and finds the ones covering a given day through
 * FindMoveInfo. The classes only store values; the only computed members are MaxBatchDay,
 * FindMoveInfo and the ToString texts.
 */
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production.Resources;
using System.Collections.Generic;
using System.Linq;
using System;

namespace MILEZO.MOB.Data.Productions
{
    public class ProductionDailyDatas
    {
        public ProductionMoveInfos MoveInfos { get; set; }

        /// <summary>
        /// Nested map with a string outer key and an int inner key; the constructor creates it
        /// empty so callers can add entries without null checks.
        /// </summary>
        public Dictionary<string, Dictionary<int, DailyData>> Datas { get; set; }

        public ProductionDailyDatas()
        {
            MoveInfos = new ProductionMoveInfos();

            Datas = new Dictionary<string, Dictionary<int, DailyData>>();
        }
    }

    public class DailyData
    {
        public int BatchDay { get; set; }
        public ProductionBirdCountData BirdCount { get; set; }
        public ProductionGenderedData DeadBirds { get; set; }
        public ProductionGenderedData FeedConsumptionPerBird { get; set; }
        public ProductionGenderedData WaterConsumptionPerBird { get; set; }
        public ProductionGenderedData Weights { get; set; }
        /// <summary>
        /// Humidity and temperature are single values, unlike the gendered figures around them.
        /// </summary>
        public decimal? Humidities { get; set; }
        public decimal? Temperatures { get; set; }
        public ProductionGenderedData EggWeights { get; set; }
        public ProductionEggCountData EggCounts { get; set; }
    }

    public class ProductionData
    {
        public ProductionType ProductionType { get; set; }
        public string LocationId { get; set; }
        public ProductionState State { get; set; }

        public string RootActivityId { get; set; }
        public long RootActivityTick { get; set; }
        public long RootActivityStartOfDayTick { get; set; }
        public string RootActivityType { get; set; }
        public int RootBirdCount { get; set; }
        public Gender RootGender { get; set; }
        public int RootBatchDay { get; set; }

        public long? SplitTick { get; set; }
        public string? SplitId { get; set; }
        public int? SplitFemale { get; set; }

        public string MoveInId { get; set; }
        public string Name { get; set; }
        public string MoveInLocationId { get; set; }
        public long MoveInTick { get; set; }
        public long MoveInStartOfDayTick { get; set; }
        public long TargetMoveOutTick { get; set; }
        public long TargetMoveOutStartOfDayTick { get; set; }
        public int MoveInBirds { get; set; }
        public Gender MoveInGender { get; set; }

        public string CurveProfileId { get; set; }

        public decimal ReferenceFactor { get; set; }
        public int MoveInAge { get; set; }
        /// <summary>
        /// Whole days between the move-in and target move-out midnights, e.g. 42 days apart gives
        /// 42. MoveInAge is not added, so this is a day count rather than a batch-day number.
        /// </summary>
        public int MaxBatchDay => TimeSpan.FromTicks(TargetMoveOutStartOfDayTick - MoveInStartOfDayTick).Days;

        public long MomentTick { get; set; }

        public int? SourceType { get; set; }
    }

    public class ProductionMoveInfos
    {
        /// <summary>
        /// Marks a MoveInfo as coming from the move-in activity or from a later move.
        /// </summary>
        public enum ActivityType
        {
            MOVE_IN,
            MOVE
        }

        public Common.Activities.MoveIns.IMoveIn MoveInActivity { get; set; }
        public List<MoveInfo> MoveInfos { get; set; }
        /// <summary>
        /// Keyed by string; created empty in the constructor together with MoveInfos.
        /// </summary>
        public Dictionary<string, Common.Activities.Moves.IMove> MoveActivities { get; set; }

        public ProductionMoveInfos()
        {
            MoveInfos = new List<MoveInfo>();
            MoveActivities = new Dictionary<string, Common.Activities.Moves.IMove>();
        }

        public List<MoveInfo> FindMoveInfo(int batchDay)
        {
            // Both bounds are inclusive, so two ranges sharing a boundary day both match that day;
            // the result is a new list, empty when nothing matches.
            return MoveInfos.Where(x => x.FromBatchDay <= batchDay && batchDay <= x.ToBatchDay).ToList();
        }

        public override string ToString()
        {
            // Without a move-in activity, only the counts of the two collections are reported.
            if (MoveInActivity == null)
            {
                return $"ProductionMoveInfos - Empty {MoveInfos.Count} {MoveActivities.Count}";
            }

            var txtBuilder = new System.Text.StringBuilder();

            foreach (var item in MoveInfos)
            {
                txtBuilder.AppendLine(item.ToString());
            }

            // A header line with the move-in id and name, then one line per MoveInfo from its own
            // ToString.
            return $"Move In - {MoveInActivity.Id} - {MoveInActivity.Name}" + $"{Environment.NewLine}{txtBuilder}";
        }
    }

    public class MoveInfo
    {
        public string LocationId { get; set; }
        public ProductionMoveInfos.ActivityType Type { get; set; }
        public string ActivityId { get; set; }
        public string NextActivityId { get; set; }
        public int FromBatchDay { get; set; }
        public int ToBatchDay { get; set; }

        public long ActivityTick { get; set; }
        public long NextActivityTick { get; set; }

        public override string ToString()
        {
            return $"[MoveInfo: LocationId={LocationId}, Type={Type}, ActivityId={ActivityId}, NextActivityId={NextActivityId}, FromBatchDay={FromBatchDay}, ToBatchDay={ToBatchDay}, ActivityTick={ActivityTick}, NextActivityTick={NextActivityTick}]";
        }
    }
}
