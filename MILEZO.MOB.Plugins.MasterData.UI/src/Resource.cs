/*
 * Gives Resource.Styleable a private constructor so it cannot be instantiated.
 */
#pragma warning disable 1591

// ReSharper disable once CheckNamespace
namespace MILEZO.MOB.Plugins.MasterData.UI
{
	public partial class Resource
	{
		public partial class Styleable
		{
			private Styleable ()
			{
			}
		}
	}
}
#pragma warning restore 1591
