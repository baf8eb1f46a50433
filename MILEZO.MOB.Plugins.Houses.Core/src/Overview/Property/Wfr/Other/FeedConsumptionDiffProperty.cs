/*
 * Exposes the FeedConsumptionDiff of a WfrOtherInfo object as a numeric property whose unit and
 * precision follow the user's unit system. The constructor stores the settings, and Initialize
 * sets the unit after the base initialization. The mapping matches the WfrData feed consumption
 * property.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Wfr.Other
{
	public class FeedConsumptionDiffProperty : BaseTypeNumericObjProperty<WfrOtherInfo>
	{
        public static readonly string METADATA_ID = "feedconsumptiondiff";

		/// <summary>
		/// Read only in Initialize to choose the unit.
		/// </summary>
		private ApplicationSettings mAppSettings;

		protected override decimal? InternalValue
		{
			get
			{
				return Obj.FeedConsumptionDiff;
			}
			set
			{
				Obj.FeedConsumptionDiff = value;
			}
		}

		public FeedConsumptionDiffProperty(ApplicationSettings appSettings)
		{
			mAppSettings = appSettings;

			Metadata = new ObjMetadata()
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = string.Empty,
				ValueType = DataType.Numeric,
			};
		}

		public override void Initialize()
		{
			base.Initialize();

			// Us maps to short tons and Imperial to long tons, each with one decimal. Metric and
			// any unknown value map to kilograms with no decimals.
			switch (mAppSettings.UserUnitSystem)
			{
				case (int)UnitSystem.Us:
					Metadata.Unit = new ShortTon();
					Metadata.Precision = 1;
					break;

				case (int)UnitSystem.Imperial:
					Metadata.Unit = new LongTon();
					Metadata.Precision = 1;
					break;

				case (int)UnitSystem.Metric:
					Metadata.Unit = new Kilogram();
					Metadata.Precision = 0;
					break;

				default:
					Metadata.Unit = new Kilogram();
					Metadata.Precision = 0;
					break;
			}
		}
	}
}
