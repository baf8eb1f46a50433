/*
 * Lets the egg-weight aim for today be read and edited as a numeric property, writing straight
 * through to the record's AimForToday. The constructor sets bare metadata with an empty display
 * name and no ReadOnly flag. Initialize chooses the unit and precision from the user's unit
 * system, and GetDisplay delegates to the base class's converted display text.
 */
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggWeights;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Portrait;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Properties
{
    public class EggWeightAimProperty<TObj> : BaseTypeNumericObjProperty<EggWeightData<TObj>>
        where TObj : class, IEggWeight
    {
        #region IDs
        public static readonly string METADATA_ID = "eggweightaim";
        #endregion

        #region Variable
        private ApplicationSettings mAppSettings;
        #endregion

        #region Constructors
        public EggWeightAimProperty(ApplicationSettings appSettings)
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
        #endregion

        #region Method

        public override void Initialize()
        {
            base.Initialize();

            // Metric and unrecognised unit systems get grams with 0 decimals; Imperial and Us get
            // pounds with 3 decimals.
            switch ((UnitSystem)mAppSettings.UserUnitSystem)
            {
                case UnitSystem.Metric:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
                case UnitSystem.Imperial:
                    Metadata.Unit = new Pound();
                    Metadata.Precision = 3;
                    break;
                case UnitSystem.Us:
                    Metadata.Unit = new Pound();
                    Metadata.Precision = 3;
                    break;
                default:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
            }
        }
        #endregion

        #region IEntryBehaviour Members
        public override string GetDisplay()
        {
            return GetConvertedNumericDisplayValue();
        }
        #endregion
        #region Implementation
        /// <summary>
        /// The value is stored and returned as-is, with no unit conversion in this property; a null
        /// write clears the aim, which AimForTodayProperty then shows as "-".
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                return Obj.AimForToday;
            }
            set
            {
                Obj.AimForToday = value;
            }
        }
        #endregion
    }
}
