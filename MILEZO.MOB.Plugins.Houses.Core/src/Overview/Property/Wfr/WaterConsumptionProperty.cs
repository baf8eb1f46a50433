/*
 * Exposes the WaterPerAnimal of a WfrData object as a numeric property whose volume unit follows
 * the user's unit system. Precision is fixed at zero in the constructor, and Initialize chooses
 * only the unit after the base initialization.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Production.Wfr;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Wfr
{
	public class WaterConsumptionProperty : BaseTypeNumericObjProperty<WfrData>
	{
		public static readonly string METADATA_ID = "waterconsumption";

		/// <summary>
		/// Read only in Initialize to choose the unit.
		/// </summary>
		private ApplicationSettings mAppSettings;

		protected override decimal? InternalValue
		{
			get
			{
				return Obj.WaterPerAnimal;
			}
			set
			{
				Obj.WaterPerAnimal = value;
			}
		}

		public WaterConsumptionProperty(ApplicationSettings appSettings)
		{
			mAppSettings = appSettings;

			// Precision 0 holds for all unit systems because Initialize sets only the unit.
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
