/*
 * Descriptor for a silo disinfection's dosage, a decimal with two decimal places bounded by the
 * min and max from the shared object info. Its unit depends on the user's unit system. The unit is
 * chosen in Initialize rather than in the constructor, so the application settings are kept until
 * that call.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Plugins.Main.Silo;
using SharedLp = MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.Silos.Activities.Disinfections.Property
{
    public class DosageProperty : BaseTypeNumericObjProperty<SiloDisinfection>
    {
        public static readonly string METADATA_ID = "dosage";
        /// <summary>
        /// Held from construction until Initialize reads UserUnitSystem from it.
        /// </summary>
        private ApplicationSettings mAppSettings;

        #region Constructors
        public DosageProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;
            var objInfo = new SiloDisinfectionObjectInfo();
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.DisinfectionPropertyName_Dosage,
                Precision = 2,
                ValueType = DataType.NumericV2,
                Required = objInfo.Dosage.Required,
            };
            Min = objInfo.Dosage.Min;
            Max = objInfo.Dosage.Max;
        }
        #endregion Constructors
        protected override decimal? InternalValue
        {
            get => Obj.Dosage;
            set => Obj.Dosage = value;
        }

        /// <summary>
        /// The base runs first and the unit is set afterwards, so the unit chosen here is the last
        /// one written to the metadata.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // UserUnitSystem is an int compared with the enum's values. For example, the value of
            // (int)UnitSystem.Us selects US liquid gallons. Metric and any unmatched value fall
            // through to litres.
            switch (mAppSettings.UserUnitSystem)
            {
                case (int)SharedLp.UnitSystem.Us:
                    Metadata.Unit = new UsLiquidGallon();
                    break;
                case (int)SharedLp.UnitSystem.Imperial:
                    Metadata.Unit = new ImperialGallon();
                    break;
                case (int)SharedLp.UnitSystem.Metric:
                default:
                    Metadata.Unit = new Litre();
                    break;
            }
        }
    }
}
