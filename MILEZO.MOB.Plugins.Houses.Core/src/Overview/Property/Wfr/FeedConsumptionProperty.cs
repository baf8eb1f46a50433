/*
 * Exposes the FeedPerAnimal of a WfrData object as a numeric property whose unit and precision
 * follow the user's unit system. The constructor stores the settings, and Initialize picks the
 * unit and precision after base initialization. Until Initialize runs, no unit is set.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Production.Wfr;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Wfr
{
	public class FeedConsumptionProperty : BaseTypeNumericObjProperty<WfrData>
	{
		public static readonly string METADATA_ID = "feedconsumption";

		/// <summary>
		/// Read only in Initialize to choose the unit.
		/// </summary>
		private ApplicationSettings mAppSettings;

		protected override decimal? InternalValue
		{
			get
			{
				return Obj.FeedPerAnimal;
			}
			set
			{
				Obj.FeedPerAnimal = value;
			}
		}

		public FeedConsumptionProperty(ApplicationSettings appSettings)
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

			// Us maps to short tons and Imperial to long tons, both with one decimal, for example
			// 2.4. Metric maps to whole kilograms.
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

				// Any unrecognized unit system falls back to kilograms with no decimals.
				default:
					Metadata.Unit = new Kilogram();
					Metadata.Precision = 0;
					break;
			}
		}
	}
}
