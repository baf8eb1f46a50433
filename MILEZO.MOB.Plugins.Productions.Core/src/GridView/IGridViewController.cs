/*
 * Contract for building grid view data for one production through a read unit of work supplied by
 * the caller.
 */
using MILEZO.MOB.Data.Productions;
using MOB.Common.DB;

namespace MILEZO.MOB.Plugins.Productions.Core.GridView
{
    public interface IGridViewController
    {
        ProductionsGridViewData GetGridViewData(DatabaseUnitOfWork readableDb, ProductionData prodData);
    }
}
