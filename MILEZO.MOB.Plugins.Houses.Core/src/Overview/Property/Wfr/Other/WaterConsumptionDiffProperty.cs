/*
 * Exposes the WaterConsumptionDiff of a WfrOtherInfo object as a numeric property whose volume
 * unit follows the user's unit system. Precision is fixed in the constructor, while Initialize
 * sets only the unit.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Wfr.Other
{
	public class WaterConsumptionDiffProperty : BaseTypeNumericObjProperty<WfrOtherInfo>
	{
		public static readonly string METADATA_ID = "waterfeedratio";

		private ApplicationSettings mAppSettings;

		protected override decimal? InternalValue
		{
			get
			{
				return Obj.WaterConsumptionDiff;
			}
			set
			{
				Obj.WaterConsumptionDiff = value;
			}
		}

		public WaterConsumptionDiffProperty(ApplicationSettings appSettings)
		{
			mAppSettings = appSettings;

			// Precision 0 is set here and Initialize never changes it, so every unit system shows
			// whole gallons or litres.
			Metadata = new ObjMetadata()
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = string.Empty,
				Precision = 0,
				ValueType = DataType.Numeric,
			};
		}

		public override void Initialize()
		{
			base.Initialize();

			// Us maps to US liquid gallons, Imperial to imperial gallons, and Metric and any
			// unknown value to litres.
			switch (mAppSettings.UserUnitSystem)
			{
				case (int)UnitSystem.Us:
					Metadata.Unit = new UsLiquidGallon();
					break;

				case (int)UnitSystem.Imperial:
					Metadata.Unit = new ImperialGallon();
					break;

				case (int)UnitSystem.Metric:
					Metadata.Unit = new Litre();
					break;

				default:
					Metadata.Unit = new Litre();
					break;
			}
		}
	}
}
