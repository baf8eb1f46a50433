/*
 * Holds a start date, a count, a current index and GridDataSet entries keyed by int; the
 * constructor creates an empty dictionary so Datas is never null on a new instance.
 */
using System;
using System.Collections.Generic;
using MILEZO.MOB.Core.Grid;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape
{
    public class HousesLandscapeDataList
    {
        public DateTime StartDate { get; set; }
        public int Count { get; set; }
        public int CurrentIndex { get; set; }
        public Dictionary<int, GridDataSet> Datas { get; set; }

        public HousesLandscapeDataList()
        {
            Datas = new Dictionary<int, GridDataSet>();
        }
    }
}
