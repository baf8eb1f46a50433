/*
 * Data for one farm row; IsSelected decides whether the right icon is shown.
 */
namespace MILEZO.MOB.Plugins.Main.UI.LeftMenu
{
	public class LeftMenuFarmSelectionModel
	{
		public bool IsSelected { get; set; }
		public string Text { get; set; }
		public bool IsEnabled { get; set; } = true;
		public int LeftIconResId { get; set; } = -1;
		public int RightIconResId { get; set; } = -1;
	}
}
