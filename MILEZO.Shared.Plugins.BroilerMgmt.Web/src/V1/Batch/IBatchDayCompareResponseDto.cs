/*
 * One day's comparison values. Pef, Fcr and BirdAlive are nullable, so any of them may be absent.
 */
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Batch
{
    public interface IBatchDayCompareResponseDto
    {
        int DayFromMoveIn { get; set; }

        decimal? Pef { get; set; }

        decimal? Fcr { get; set; }

        int? BirdAlive { get; set; }
    }
}
