/*
 * Describes one production menu entry: its icon, title, menu type and whether it is enabled.
 */
namespace MILEZO.MOB.Plugins.Productions.Core.Overview
{
    public class ProductionMenuItemModel
    {
        public string Icon { get; set; }
        public string Title { get; set; }
        public ProductionMenuType Type { get; set; }
        public bool IsEnabled { get; set; }
    }
}
