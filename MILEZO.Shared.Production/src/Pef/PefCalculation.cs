/*
 * Computes production efficiency figures from per-day records keyed by days since move-in. The
 * weekly method reduces a seven-day window to one PefData, while the daily method walks from day 0
 * and emits one PefData per day with running totals. Both set the factor to weight times
 * liveability times 100 over age times conversion ratio, and only when every input is positive and
 * age is at least 8.
 */
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.Shared.Production.Pef
{
	public class PefRequestArg
	{
		public int DayFromMoveIn { get; set; }

		public int? DeathCount { get; set; }

		public decimal? WeightPerAnimal { get; set; }

		public decimal? FeedConsumptionPerAnimal { get; set; }
	}

	public class PefData
	{
		public int StartDayOffset { get; set; }

		public int EndDayOffset { get; set; }

		public decimal? ProductionEfficiencyFactor { get; set; }

		public decimal? LiveWeight { get; set; }

		public int? BirdAlive { get; set; }

		public decimal? Liveability { get; set; }

		public int? BirdAge { get; set; }

		public decimal? FeedConRatio { get; set; }

		public decimal? FeedConsumed { get; set; }

		public decimal? WeightGained { get; set; }
	}

	public static class PefCalculation
	{
		public static PefData GetProductionWeeklyPef(
			IEnumerable<PefRequestArg> pefRequestArgs,
			int initialBirdCount,
			int currentBatchDaySinceMoveIn,
			int moveInAge,
			decimal? totalFcr = null)
		{
			var dp = 100;

			var firstDayFromMoveIn = 0;
			// For currentBatchDaySinceMoveIn 35 and moveInAge 0, the window is days 28 to 34 and
			// BirdAge is 35. These three fields are set even when the method returns early.
			var pefData = new PefData
			{
				StartDayOffset = currentBatchDaySinceMoveIn - 7,
				EndDayOffset = currentBatchDaySinceMoveIn - 1,
				BirdAge = currentBatchDaySinceMoveIn + moveInAge
			};
			if (initialBirdCount <= 0)
			{
				return pefData;
			}

			if (pefRequestArgs.Any())
			{
				var weekFirstDayWeight = 0m;
				var weekEndDayWeight = 0m;
				var weekFeedConsumption = 0m;

				var birdDeathCount = 0;
				// Deaths are summed from day 0 through the window end, not only inside the window,
				// so BirdAlive reflects all losses since move-in.
				birdDeathCount = pefRequestArgs.Where(p => p.DayFromMoveIn >= firstDayFromMoveIn && p.DayFromMoveIn <= pefData.EndDayOffset).Sum(a => a.DeathCount.GetValueOrDefault());
				weekFeedConsumption = pefRequestArgs.Where(p => p.DayFromMoveIn >= pefData.StartDayOffset && p.DayFromMoveIn <= pefData.EndDayOffset).Sum(a => a.FeedConsumptionPerAnimal.GetValueOrDefault());

				// If several records share a day, the first one supplies the weight. A missing day
				// counts as 0 and then leaves LiveWeight null.
				weekFirstDayWeight = pefRequestArgs.FirstOrDefault(p => p.DayFromMoveIn == pefData.StartDayOffset)?.WeightPerAnimal ?? 0m;
				weekEndDayWeight = pefRequestArgs.FirstOrDefault(p => p.DayFromMoveIn == pefData.EndDayOffset)?.WeightPerAnimal ?? 0m;

				pefData.BirdAlive = initialBirdCount - birdDeathCount;
				pefData.FeedConsumed = weekFeedConsumption;
				if (weekFirstDayWeight > 0m && weekEndDayWeight > 0m)
				{
					pefData.LiveWeight = weekEndDayWeight;
					pefData.WeightGained = weekEndDayWeight - weekFirstDayWeight;
				}

				// The ratio comes only from totalFcr; without it, the factor stays null.
				if (totalFcr.HasValue)
				{
					pefData.FeedConRatio = totalFcr;
				}

				if (pefData.BirdAlive > 0 && initialBirdCount > 0)
				{
					pefData.Liveability = (pefData.BirdAlive.Value * 100m) / initialBirdCount;
				}

				if (pefData.LiveWeight != null && pefData.LiveWeight > 0m
					&& pefData.Liveability != null && pefData.Liveability > 0m
					&& pefData.FeedConRatio != null && pefData.FeedConRatio > 0m
					&& pefData.BirdAge > 0 && pefData.BirdAge >= 8)
				{
					// With weight 2.0, liveability 95 and ratio 1.6 at age 35: 2.0 × 95 × 100 /
					// (35 × 1.6) ≈ 339.29.
					pefData.ProductionEfficiencyFactor = ((pefData.LiveWeight * pefData.Liveability) * dp) / (pefData.BirdAge * pefData.FeedConRatio);
				}
			}

			return pefData;
		}


		public static IEnumerable<PefData> GetDailyPefUntil(
			IEnumerable<PefRequestArg> pefRequestArgs,
			int dayFromMoveIn,
			int moveInAge,
			int mInitialBirdCount)
		{
			var dp = 100;
			var pefList = new List<PefData>();
			if (mInitialBirdCount <= 0)
			{
				return pefList;
			}
			var previousDayWeight = 0m;
			var cumulativeFeedUsed = 0m;
			var birdDeathCount = 0;
			// When the initial count is positive, each day from 0 to dayFromMoveIn yields an
			// entry, even without a record, so a negative dayFromMoveIn gives an empty list.
			for (int i = 0; i <= dayFromMoveIn; i++)
			{
				var pef = new PefData();
				pef.StartDayOffset = i - 6;
				pef.EndDayOffset = i;
				pef.BirdAge = moveInAge + i;

				var data = pefRequestArgs.FirstOrDefault(b => b.DayFromMoveIn == i);
				if (data != null)
				{
					// Only the day-0 record sets the reference weight, so WeightGained is the gain
					// since move-in rather than since the previous day.
					if (data.DayFromMoveIn == 0)
					{
						previousDayWeight = data.WeightPerAnimal ?? previousDayWeight;
					}

					pef.LiveWeight = data.WeightPerAnimal.GetValueOrDefault();
					if (previousDayWeight > 0m && pef.LiveWeight > 0m)
					{
						pef.WeightGained = pef.LiveWeight - previousDayWeight;
					}

					if (data.DeathCount != null)
					{
						birdDeathCount += data.DeathCount.Value;
					}

					pef.BirdAlive = mInitialBirdCount - birdDeathCount;

					if (data.FeedConsumptionPerAnimal != null)
					{
						cumulativeFeedUsed += data.FeedConsumptionPerAnimal.Value;
					}

					pef.FeedConsumed = cumulativeFeedUsed;
					// The ratio is cumulative feed per animal over current weight: 3.0 over 2.0
					// gives 1.5. With 1000 initial birds and 10 deaths, liveability is 99, and at
					// age 35 the factor is 2.0 × 99 × 100 / (35 × 1.5) ≈ 377.14.
					if (pef.FeedConsumed > 0m && pef.LiveWeight != null && pef.LiveWeight > 0m)
					{
						pef.FeedConRatio = pef.FeedConsumed / pef.LiveWeight;
					}

					if (pef.BirdAlive > 0 && mInitialBirdCount > 0)
					{
						pef.Liveability = (pef.BirdAlive.Value * 100m) / mInitialBirdCount;
					}

					if (pef.LiveWeight != null && pef.LiveWeight > 0m
						&& pef.Liveability != null && pef.Liveability > 0m
						&& pef.FeedConRatio != null && pef.FeedConRatio > 0m
						&& pef.BirdAge > 0 && pef.BirdAge >= 8)
					{
						pef.ProductionEfficiencyFactor = ((pef.LiveWeight * pef.Liveability) * dp) / (pef.BirdAge * pef.FeedConRatio);
					}
				}

				pefList.Add(pef);
			}

			return pefList;
		}
	}
}
