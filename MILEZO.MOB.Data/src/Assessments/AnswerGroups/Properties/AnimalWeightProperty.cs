/*
 * Exposes an answer group's AnimalWeight as a numeric property whose unit and precision follow the
 * user's unit system. The constructor sets up the metadata and the Min and Max limits from
 * AnswerGroupObjectInfo, and Initialize then picks the unit.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Plugins.Assessment.Web.Answer;

namespace MILEZO.MOB.Data.Assessments.AnswerGroups.Properties {
    public class AnimalWeightProperty : BaseTypeNumericObjProperty<AnswerGroup> {
        public static readonly string METADATA_ID = "animalweight";
        private ApplicationSettings mAppSettings;

        protected override decimal? InternalValue {
            get { return Obj.AnimalWeight; }
            set { Obj.AnimalWeight = value; }
        }

        #region constructors

        public AnimalWeightProperty(ApplicationSettings appSettings) {
            Init(appSettings);
        }

        /// <summary>
        /// base.Initialize runs first, and Metadata from the constructor must already exist,
        /// because Unit and Precision are set on it here.
        /// </summary>
        public override void Initialize() {
            base.Initialize();

            // Imperial and Us both use pounds with 3 decimals, while Metric, and any value not
            // listed, uses grams with no decimals.
            switch ((UnitSystem) mAppSettings.UserUnitSystem) {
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
        }

        private void Init(ApplicationSettings appSettings) {
            mAppSettings = appSettings;
            var info = new AnswerGroupObjectInfo();

            Metadata = new ObjMetadata {
                Category = "animalweight",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.PropertyStrings.AssessmentPropertyName_AnimalWeight,
                ValueType = DataType.NumericV2,
                Required = info.AnimalWeight.Required
            };
            // The limits come from the shared answer group object info, the same source as the
            // Required flag above.
            Min = info.AnimalWeight.Min;
            Max = info.AnimalWeight.Max;
        }

        #endregion
    }
}
