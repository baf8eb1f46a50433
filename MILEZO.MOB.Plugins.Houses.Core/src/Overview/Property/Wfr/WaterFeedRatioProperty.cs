/*
 * Exposes the Wfr value of a WfrData object as a unitless numeric property labelled with
 * Houses_WaterFeedConsumptionRatio and shown with two decimals.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.Shared.Production.Wfr;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Wfr
{
	public class WaterFeedRatioProperty : BaseTypeNumericObjProperty<WfrData>
	{
		public static readonly string METADATA_ID = "waterfeedratio";

		protected override decimal? InternalValue
		{
			get
			{
				return Obj.Wfr;
			}
			set
			{
				Obj.Wfr = value;
			}
		}

		public WaterFeedRatioProperty()
		{
			// No Unit is set, so the ratio is shown with two decimals and no unit conversion.
			Metadata = new ObjMetadata()
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = HousesStrings.Houses_WaterFeedConsumptionRatio,
				Precision = 2,
				ValueType = DataType.Numeric,
			};
		}
	}
}
