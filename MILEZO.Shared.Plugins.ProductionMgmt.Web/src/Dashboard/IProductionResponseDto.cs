/*
 * Declares dashboard production totals. It holds farm and house counts, including empty and
 * occupied houses, and a bird count.
 */
using System.Collections.Generic;

namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Dashboard
{
    public interface IProductionResponseDto
    {
        int NumberOfFarms { get; set; }
        int NumberOfHouses { get; set; }
        int NumberOfEmptyHouses { get; set; }
        int NumberOfOccupiedHouses { get; set; }
        int NumberOfBirds { get; set; }
        /// <summary>
        /// Move-in and move-out share IBirdStat entries holding counts, while losses use
        /// IDeadBirdStat entries holding percentages.
        /// </summary>
        IEnumerable<IProductionBirdStatResponseDto> BirdMoveIn { get; set; }
        IEnumerable<IProductionBirdStatResponseDto> BirdMoveOut { get; set; }
        IEnumerable<IProductionDeadBirdStatResponseDto> BirdLosses { get; set; }
    }
}
