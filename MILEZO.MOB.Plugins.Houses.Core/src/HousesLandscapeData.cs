/*
 * Wraps a GridDataSet in a settable Datas property.
 */
using MILEZO.MOB.Core.Grid;

namespace MILEZO.MOB.Plugins.Houses.Core
{
    public class HousesLandscapeData
    {
        public GridDataSet Datas { get; set; }

    }
}
