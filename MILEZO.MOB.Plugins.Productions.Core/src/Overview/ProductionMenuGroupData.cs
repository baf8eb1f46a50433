/*
 * Groups a named set of production menu items for the overview menu.
 */
using System.Collections.Generic;

namespace MILEZO.MOB.Plugins.Productions.Core.Overview
{
    public class ProductionMenuGroupData
    {
        public string Name { get; set; }
        public IEnumerable<ProductionMenuItemModel> MenuItems { get; set; }
    }
}
