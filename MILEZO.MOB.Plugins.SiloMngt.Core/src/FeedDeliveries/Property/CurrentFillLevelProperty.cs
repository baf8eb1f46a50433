/*
 * Provides a read-only numeric property showing the current fill level of the silo chosen for a
 * feed delivery, looked up in the delivery data's Silos by the delivery's silo id. The weight unit
 * depends on the user's unit system and is assigned in Initialize, which needs the application
 * settings kept by the constructor.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;
using System;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedDeliveries.Property
{
    public class CurrentFillLevelProperty : BaseTypeNumericObjProperty<FeedDeliveryData>
    {
        public static readonly string METADATA_ID = "currentfilllevel";

        private ApplicationSettings mAppSettings;

        /// <summary>
        /// Yields null when no object is attached, when the silo id is null, or when the silo is
        /// not in Silos. The null check keeps ContainsKey from throwing.
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                if(Obj != null)
                {
                    var siloId = Obj.FeedDelivery.SiloId;

                    if(siloId != null && Obj.Silos.ContainsKey(siloId))
                    {
                        return Obj.Silos[siloId].FillLevel;
                    }
                }

                return default(decimal?);
            }
            set { } // this is display only, there is no need to set the value
        }

        public CurrentFillLevelProperty(ApplicationSettings appSettings)
        {
            var maxValue = decimal.Parse("10000");

            mAppSettings = appSettings;

            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                
                DisplayName = SiloMngtPropertyStrings.FeedDeliveryPropertyName_CurrentFillLevel,

                Precision = 1,

                ValueType = DataType.Numeric,

                // read-only
                ReadOnly = true
            };

            ConvertedMin = 0;
            ConvertedMax = maxValue;
        }

        public override void Initialize()
        {
            base.Initialize();

            // Metric and any unlisted value fall through the default label to Kilogram, while Us
            // and Imperial use Pound.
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
    }
}
