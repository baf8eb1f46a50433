/*
 * Data for the farm-selection header row; IsEnabled also picks the icon tint.
 */
namespace MILEZO.MOB.Plugins.Main.UI.LeftMenu
{
	public class LeftMenuFarmSelectionHeaderModel
	{
		public string Text { get; set; }
		public bool IsEnabled { get; set; } = true;
		public int LeftIconResId { get; set; } = -1;
	}
}
