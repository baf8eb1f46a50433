/*
 * Exposes the fill level that results from a feed delivery as a read-only numeric property backed
 * directly by the delivery data's FillLevel.Amount. Its allowed range comes from the silo fill
 * level object info. Initialize chooses its weight unit from the user's unit system, and negative
 * values are shown as blank text.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Plugins.Main.Silo;
using System;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedDeliveries.Property
{
    public class NewFillLevelProperty : BaseTypeNumericObjProperty<FeedDeliveryData>
    {
        public static readonly string METADATA_ID = "newfilllevel";

        private ApplicationSettings mAppSettings;

        /// <summary>
        /// Reads a missing amount as 0 through GetValueOrDefault, while writes store the value as
        /// given, including null.
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                return Obj.FillLevel.Amount.GetValueOrDefault();
            }
            set
            {
                Obj.FillLevel.Amount = value;
            }
        }

        public override FeedDeliveryData Obj
        { get => base.Obj; set => base.Obj = value; }

        public NewFillLevelProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;

            var siloFillLevelInfo = new SiloFillLevelObjectInfo();

            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                
                DisplayName = SiloMngtPropertyStrings.FeedDeliveryPropertyName_NewFillLevel,

                Precision = 1,

                ValueType = DataType.NumericV2,

                // read-only
                ReadOnly = true
            };

            // The bounds are copied from the Amount limits of a new SiloFillLevelObjectInfo, which
            // is built only for this purpose.
            ConvertedMin = siloFillLevelInfo.Amount.Min;
            ConvertedMax = siloFillLevelInfo.Amount.Max;
        }

        public override void Initialize()
        {
            base.Initialize();

            // As in the current fill level property, Metric and unlisted values map to Kilogram,
            // and Us or Imperial map to Pound.
            UnitSystem unitSys = (UnitSystem)mAppSettings.UserUnitSystem;
            switch(unitSys)
            {
                case UnitSystem.Metric:
                default:
                    Metadata.Unit = new Kilogram();
                    break;
                case UnitSystem.Us:
                case UnitSystem.Imperial:
                    Metadata.Unit = new Pound();
                    break;
            }
        }
        
        /// <summary>
        /// A negative SafeNumericValue gives an empty string instead of the base formatting, and
        /// GetConvertedNumericDisplayValue below applies the same rule.
        /// </summary>
        public override string GetDisplay()
        {
            if(SafeNumericValue < 0)
            {
                return string.Empty;
            }

            return base.GetDisplay();
        }

        public override string GetConvertedNumericDisplayValue()
        {
            if (SafeNumericValue < 0)
            {
                return string.Empty;
            }

            return base.GetConvertedNumericDisplayValue();
        }
    }
}
