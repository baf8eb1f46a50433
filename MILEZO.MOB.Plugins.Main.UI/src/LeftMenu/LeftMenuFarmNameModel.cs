namespace MILEZO.MOB.Plugins.Main.UI.LeftMenu
{
	public class LeftMenuFarmNameModel
	{
		public string Text { get; set; }
		public bool IsEnabled { get; set; } = true;
		/// <summary>
		/// The resource is for the right side
		/// </summary>
		public int RightIconResId { get; set; } = -1;
	}
}
