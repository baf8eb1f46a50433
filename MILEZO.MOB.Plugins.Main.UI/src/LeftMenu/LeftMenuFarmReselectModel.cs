/*
 * Data for the reselect-farm row; binding reads only Text and IsEnabled.
 */
namespace MILEZO.MOB.Plugins.Main.UI.LeftMenu
{
	public class LeftMenuFarmReselectModel
	{
		public bool IsSelected { get; set; }
		public string Text { get; set; }
		public bool IsEnabled { get; set; } = true;
		public int TextResId { get; set; } = -1;
	}
}
