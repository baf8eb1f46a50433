/*
 * Exposes a CurveFeedValue's FeedPerAnimalMax as a numeric property whose display unit and
 * precision follow the user's unit system, within a converted range of 0 to 99999999.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.CurveProfiles.FeedValues.Property
{
    public class FeedPerBirdMaxProperty : BaseTypeNumericObjProperty<CurveFeedValue>
    {
        public static readonly string METADATA_ID = "feedperbirdmax";
        protected override decimal? InternalValue
        {
            get => Obj.FeedPerAnimalMax;
            // Assigning null stores 0, since FeedPerAnimalMax is written with GetValueOrDefault.
            set => Obj.FeedPerAnimalMax = value.GetValueOrDefault();
        }

        private ApplicationSettings mAppSettings;

        public FeedPerBirdMaxProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Numeric
            };
        }

        public override void Initialize()
        {
            const int max = 99999999;
            base.Initialize();
            // Imperial and Us show pounds with 3 decimals; Metric, None and any other value show
            // grams with no decimals.
            switch ((UnitSystem)mAppSettings.UserUnitSystem)
            {
                case UnitSystem.None:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
                case UnitSystem.Imperial:
                case UnitSystem.Us:
                    Metadata.Unit = new Pound();
                    Metadata.Precision = 3;
                    break;
                case UnitSystem.Metric:
                default:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
            }

            // These limits are set after base.Initialize, so they replace anything the base set
            // for ConvertedMin and ConvertedMax.
            ConvertedMin = 0;
            ConvertedMax = max;
        }

        public override string GetDisplay()
        {
            return GetConvertedNumericDisplayValue();
        }
    }
}
