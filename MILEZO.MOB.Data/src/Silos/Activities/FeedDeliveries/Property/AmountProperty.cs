using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;
using ShareCoreObjInfo = MILEZO.Shared.Plugins.Main.Silo.SiloFeedDeliveryObjectInfo;
using MILEZO.Shared.Plugins.Main.Silo;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Silos.Activities.FeedDeliveries.Property
{
    /// <inheritdoc />
    public class AmountProperty : BaseTypeNumericObjProperty<SiloFeedDelivery>
    {
        /// <summary>
        /// The metadata identifier
        /// </summary>
        public static readonly string METADATA_ID = "amount";
		/// <summary>
		/// Read in Initialize instead of the constructor, so the unit follows the user's unit
		/// system at that moment.
		/// </summary>
		private ApplicationSettings mAppSettings;


		/// <inheritdoc />
		protected override decimal? InternalValue
        {
            get { return Obj.Amount; }
            set { Obj.Amount = value; }
        }

		/// <inheritdoc />
		public AmountProperty(ApplicationSettings appSettings)
		{
			mAppSettings = appSettings;
			var metadataInfo = new ShareCoreObjInfo();

			// Precision 1 gives one decimal place, for example 1250.5.
			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
                Name = METADATA_ID,
				DisplayName = SiloMngtPropertyStrings.FeedDeliveryPropertyName_Amount, //Translated text
				Precision = 1,
				ValueType = DataType.NumericV2,
				Required = metadataInfo.Amount.Required
			};

			// The lower bound is exclusive (see CheckMinMax), so a value equal to Min is invalid.
			Min = metadataInfo.Amount.Min;
			Max = metadataInfo.Amount.Max;
		}

		/// <summary>
		/// The initialization sets the unit of the amount based on the user's unit system
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();

			// The unit of the amount is based on the unit system.
			// If the unit system is imperial or US imperial, the unit is pound, otherwise kilogram.
			switch ((UnitSystem)mAppSettings.UserUnitSystem)
			{
				// None is handled the same as the default case and falls back to kilogram.
				case UnitSystem.None:
					Metadata.Unit = new Shared.Core.Units.Kilogram();
					break;
				case UnitSystem.Imperial:
				case UnitSystem.Us:
					Metadata.Unit = new Shared.Core.Units.Pound();
					break;
				default:
					Metadata.Unit = new Shared.Core.Units.Kilogram();
					break;
			}
		}

		/// <inheritdoc />
		public override bool CheckMinMax()
        {
            // Exclusive lower bound and inclusive upper bound: with Min 0, an amount of 0 fails
            // and Max passes. A null NumericValue compares false on both sides and passes.
            if (NumericValue <= Min || NumericValue > Max)
            {
                return false;
            }

            return true;
        }
    }
}
