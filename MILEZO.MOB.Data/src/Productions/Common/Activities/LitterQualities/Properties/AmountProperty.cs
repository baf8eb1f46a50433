/*
 * Exposes a litter-quality record's Amount as a numeric property. Its bounds and requiredness come
 * from the supplied metadata, and its weight unit is chosen from the user's unit system in
 * Initialize. The settings are kept in a field because the unit is set in Initialize, not in the
 * constructor.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.Productions.Common.Activities.LitterQualities.Properties
{
    public static class AmountProperty
    {
        public static readonly string METADATA_ID = "amount";
    }

    public class AmountProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, ILitterQuality
    {
        /// <summary>
        /// Held so that Initialize can read the user's unit system.
        /// </summary>
        private ApplicationSettings mAppSettings;

        protected override decimal? InternalValue
        {
            get { return Obj.Amount; }
            set { Obj.Amount = value; }
        }

        public AmountProperty(ApplicationSettings appSettings, NumericPropMetadata propMeta)
        {
            mAppSettings = appSettings;

           // No Unit is set here, so Metadata has no unit until Initialize runs.
           Metadata = new ObjMetadata
            {
                Id = AmountProperty.METADATA_ID,
                Name = AmountProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.LitterQualityPropertyName_Amount,
                ValueType = DataType.NumericV2,
                Required = propMeta.Required,
            };
            // The bounds are copied as given, with no conversion between kilograms and pounds.
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        public override void Initialize()
        {
            // Base setup runs first; the unit is then assigned onto the Metadata built in the
            // constructor.
            base.Initialize();

            // The stored setting is cast to UnitSystem. Only Us and Imperial give pounds; Metric
            // and any unlisted value give kilograms. For example, a setting equal to
            // UnitSystem.Imperial gives Pound.
            switch ((UnitSystem)mAppSettings.UserUnitSystem)
            {
                case UnitSystem.Metric:
                    {
                        Metadata.Unit = new Kilogram();
                        break;
                    }
                case UnitSystem.Us:
                case UnitSystem.Imperial:
                    {
                        Metadata.Unit = new Pound();
                        break;
                    }
                default:
                    {
                        Metadata.Unit = new Kilogram();
                        break;
                    }
            }
        }
    }

}
