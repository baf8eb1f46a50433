/*
 * Describes a location entry in the overview list. Info joins the location and production names
 * with " - ", or shows the location name alone when the production name is empty.
 */
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Productions;

namespace MILEZO.MOB.Plugins.Productions.Core.Overview
{
	public class ProductionsOverviewLocationModel
	{
		public string Info
		{
			get
			{
				if (!string.IsNullOrEmpty(ProductionName))
					return $"{LocationName} - {ProductionName}";
				return LocationName;
			}
		}

		public ProductionData ProdData { get; set; }
		public string LocationName { get; set; }
		public string ProductionName { get; set; }
		public string ProductionType { get; set; }
	}
}
