#pragma warning disable 1591

namespace MILEZO.MOB.Plugins.SiloMngt.UI {
	
	
	/// <summary>
	/// Gets the Resource graph.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		public partial class Styleable {
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
