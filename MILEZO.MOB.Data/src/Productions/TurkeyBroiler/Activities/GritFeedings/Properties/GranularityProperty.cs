/*
 * Exposes a grit feeding's granularity as an editable numeric property that reads and writes the
 * value directly on the feeding object. The constructor sets the property's identity, display
 * name, required flag and range from the supplied metadata. Initialize must then run to choose the
 * unit and precision from the application settings as they are at that moment.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Units;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.GritFeedings.Properties
{
    /// <summary>
    /// Grit particle size with a unit that follows the user's unit system.
    /// </summary>
    public class GranularityProperty : BaseTypeNumericObjProperty<TurkeyBroilerGritFeeding>
    {
        public static readonly string METADATA_ID = "granularity";
        ApplicationSettings mAppSettings;

        /// <summary>
        /// The value is passed through unchanged in both directions, and null stays null when
        /// nothing has been entered.
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                return Obj.Granularity;
            }

            set
            {
                Obj.Granularity = value;
            }
        }

        public GranularityProperty(ApplicationSettings appSettings, NumericPropMetadata propMeta)
        {
            mAppSettings = appSettings;

            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = ProductionsPropertyStrings.GritFeedingPropertyName_Granularity,
                ValueType = DataType.NumericV2,
                Required = propMeta.Required,
            };

            // The bounds are copied as given and are not converted to the unit that Initialize
            // picks later.
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        public override void Initialize()
        {
            base.Initialize();

            // The setting is read on every call, so calling Initialize again after the user
            // switches unit systems replaces the unit and precision.
            var unitSystem = (UnitSystem)mAppSettings.UserUnitSystem;
            // Metric and unknown systems use millimetres to 1 decimal; US and UK use inches to 2.
            switch (unitSystem)
            {
                case UnitSystem.Metric:
                    Metadata.Unit = new Millimetre();
                    Metadata.Precision = 1;
                    break;

                case UnitSystem.Us:
                case UnitSystem.Imperial:
                    Metadata.Unit = new Inch();
                    Metadata.Precision = 2;
                    break;

                default:
                    Metadata.Unit = new Millimetre();
                    Metadata.Precision = 1;
                    break;
            }
        }
    }
}
