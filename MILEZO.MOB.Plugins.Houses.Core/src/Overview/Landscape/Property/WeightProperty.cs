/*
 * Exposes the overall weight of a HousesDailyBatchByTime as a numeric property, using the same
 * unit logic as the male and female weight properties. The constructor leaves unit and precision
 * unset, and Initialize fills them after calling the base Initialize.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape.Property
{

    public class WeightProperty : BaseTypeNumericObjProperty<HousesDailyBatchByTime>
    {
        /// <summary>
        /// Held only for the unit-system lookup in Initialize.
        /// </summary>
        ApplicationSettings mAppSettings;

        public static readonly string METADATA_ID = "weight";

        protected override decimal? InternalValue
        {
            get { return Obj.Weight; }
            set { Obj.Weight = value; }
        }

        public WeightProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.HousesPropertyName_Weight,
                ValueType = DataType.Numeric,
            };
        }

        public override void Initialize()
        {
            base.Initialize();

            // The setting is cast to UnitSystem. Us or Imperial selects pounds at precision 3,
            // while Metric and any value matching no case select grams at precision 0.
            switch ((UnitSystem)mAppSettings.UserUnitSystem)
            {
                case UnitSystem.Us:
                case UnitSystem.Imperial:
                    Metadata.Unit = new Pound();
                    Metadata.Precision = 3;
                    break;
                case UnitSystem.Metric:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
                default:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
            }
        }
    }
}
