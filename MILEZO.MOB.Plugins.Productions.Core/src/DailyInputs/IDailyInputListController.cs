/*
 * Contract for controllers that list daily input records for one production and batch day, with a
 * title for each day and a way to cancel pending requests; DailyInputType names eight input kinds.
 */
using MILEZO.MOB.Data.Productions;
using MOB.Common.DB;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs
{
    public interface IDailyInputListController
    {
        string GetTitle(int batchDay);
        Task<MilezoEventArgs<List<DailyInputRecordData>>> GetListData(ProductionData prodData, int batchDay);

        void CancelAllRequests();
    }

    public enum DailyInputType
    {
        DeadBird,
        Weight,
        WaterConsumption,
        FeedConsumption,
        Temperature,
        Humidity,
        EggWeight,
        EggCount
    }
}
