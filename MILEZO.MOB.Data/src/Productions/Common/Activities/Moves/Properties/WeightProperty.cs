/*
 * Exposes a move's weight per bird as a numeric property whose unit follows the user's unit
 * system. The constructor builds the metadata, copies the bounds and keeps the application
 * settings. Initialize runs after construction and reads those settings. It picks gram or pound
 * with a matching precision, then turns the symbol into a per-bird unit.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Moves.Properties
{
    public static class WeightProperty
    {
        public static readonly string METADATA_ID = "weightperbird";
    }

    public class WeightProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IMove
    {
        /// <summary>
        /// Kept only for Initialize, which reads UserUnitSystem from it.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;

        protected override decimal? InternalValue
        {
            get { return Obj.MoveWeight; }
            set { Obj.MoveWeight = value; }
        }

        public WeightProperty(ApplicationSettings appSettings, NumericPropMetadata propMeta)
        {
            this.mAppSettings = appSettings;

            Metadata = new ObjMetadata()
            {
                Id = WeightProperty.METADATA_ID,
                Name = WeightProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.MovePropertyName_WeightPerBird,
                ValueType = DataType.NumericV2,
                Required = propMeta.Required
            };

            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        public override void Initialize()
        {
            // The base runs first, so the unit and precision chosen below replace anything it put
            // in Metadata.
            base.Initialize();

            switch ((Shared.Core.Units.UnitSystem)this.mAppSettings.UserUnitSystem)
            {
                case Shared.Core.Units.UnitSystem.Metric:
                    this.Metadata.Unit = new Gram();
                    this.Metadata.Precision = 0;
                    break;
                case Shared.Core.Units.UnitSystem.Imperial:
                case Shared.Core.Units.UnitSystem.Us:
                    this.Metadata.Unit = new Pound();
                    this.Metadata.Precision = 3;
                    break;
                // An unrecognised unit system falls back to the metric setting of grams with no
                // decimals.
                default:
                    this.Metadata.Unit = new Gram();
                    this.Metadata.Precision = 0;
                    break;
            }

            // A unit symbol S becomes S, a slash and then the per-bird text, so the weight reads
            // as a rate per bird.
            Metadata.Unit.Symbol = string.Format("{0}/{1}",  Metadata.Unit.Symbol, ProductionsPropertyStrings.MovePropertyName_PerBirdsUnit);
        }
    }
}
