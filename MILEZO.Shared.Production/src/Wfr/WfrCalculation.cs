/*
 * Builds a gap-free day series of water-to-feed ratios from sparse per-day inputs. GetWfr walks
 * every day from 0 to the highest offset given, and for each day that has an input it copies the
 * values and calls Calculate.
 */
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.Shared.Production.Wfr
{
    public static class WfrCalculation
    {
        public static IEnumerable<WfrData> GetWfr(IEnumerable<WfrRequestArg> requestArgs)
        {
            // With no inputs the result is empty, and Max on an empty sequence would throw here.
            if (!requestArgs.Any())
            {
                return Enumerable.Empty<WfrData>();
            }

            var minDay = 0;
            var maxDay = requestArgs.Max(o => o.DayOffset);

            var result = new List<WfrData>();

            // Negative offsets are never visited, and if every offset is negative the loop does
            // not run and the list comes back empty.
            for (int i = minDay; i <= maxDay; i++)
            {
                var newItem = new WfrData { DayOffset = i };

                // When two inputs share a day, only the first in sequence order is used, and a day
                // with no input keeps null values.
                var detail = requestArgs.FirstOrDefault(b => b.DayOffset == i);

                if (detail != null)
                {
                    newItem.FeedPerAnimal = detail.FeedConsumptionPerAnimal;
                    newItem.WaterPerAnimal = detail.WaterConsumptionPerAnimal;
                    newItem.AnimalAlive = detail.AnimalAlive;
                    newItem.Wfr = Calculate(newItem.WaterPerAnimal, newItem.FeedPerAnimal);
                }

                result.Add(newItem);
            }

            return result;
        }

        public static decimal? Calculate(decimal? waterPerAnimal, decimal? feedPerAnimal)
        {
            // The ratio is scaled by 1000, not rounded, so for example 2.4 water and 0.12 feed
            // give 20, which is returned as 20000.
            var roundingDigit = 1000;
            if (waterPerAnimal.HasValue && waterPerAnimal > 0 && feedPerAnimal.HasValue && feedPerAnimal > 0)
            {
                var mutiplyValue = (decimal)roundingDigit;
                var result = waterPerAnimal / feedPerAnimal;

                if (result.HasValue)
                {
                    return result.Value * mutiplyValue;
                }

                return result;
            }
            return null;
        }

    }
}
