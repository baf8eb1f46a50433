#pragma warning disable 1591

namespace MILEZO.MOB.Plugins.Houses.UI {
	
	
	/// <summary>
	///  Resource class
	/// </summary>
	public partial class Resource {
		
		public partial class Styleable {
			
			public static int[] AppPefChartViewStyle = new int[] {
					2130771969,
					2130771970,
					2130771971};
			
			// aapt resource value: 0
			public const int AppPefChartViewStyle_backgroundColor = 0;
			
			// aapt resource value: 1
			public const int AppPefChartViewStyle_primaryColor = 1;
			
			// aapt resource value: 2
			public const int AppPefChartViewStyle_secondaryColor = 2;
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
