/*
 * Contract for controllers tied to one ProductionType that build the overview, the card for a
 * single batch day and the menu groups for a production. The overview methods read through a unit
 * of work supplied by the caller and accept a cancellation token. ProductionMenuType lists the
 * menu entries.
 */
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler;
using MILEZO.MOB.Plugins.Productions.Core;
using MILEZO.Shared.Core.Enums;
using MOB.Common.DB;
using System.Collections.Generic;
using System.Threading;

namespace MILEZO.MOB.Plugins.Productions.Core.Overview
{
    public interface IProductionController
    {
        ProductionType ProductionType { get; }
        ProductionsOverviewData GetOverviewData(DatabaseUnitOfWork readableDb, ProductionData productionData, CancellationToken ct);
        ProductionsOverviewDayCardModel GetOverviewDayData(DatabaseUnitOfWork readableDb, ProductionData productionData, int batchDay, CancellationToken ct);
        List<ProductionMenuGroupData> GetMenuGroupDatas(ProductionData prodData);
    }

    public enum ProductionMenuType
    {
        ActivityLog,
        GridView,
        Configuration,
        MoveIn,
        MoveOut,
        Move,
        Split,
        Vaccination,
        Treatment,
        Campylobacter,
        GritFeeding,
        LitterQuality,
    }
}
