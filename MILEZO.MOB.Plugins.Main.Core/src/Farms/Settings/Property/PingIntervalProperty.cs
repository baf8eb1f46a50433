/*
 * Exposes SettingData.PingInterval as an enum setting in the appsettings category. InternalValue
 * converts between the stored enum and a nullable int, and the constructor fills in the metadata
 * and an integer-to-display-text table for each interval member listed.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Main.Core.Farms.Settings.Property
{
    public class PingIntervalProperty : BaseTypeEnumObjProperty<SettingData, PingIntervalType>
    {
        public const string METADATA_ID = "PingInterval";

        /// <summary>
        /// The getter always returns a value, because the stored enum is cast straight to int.
        /// </summary>
        protected override int? InternalValue
        {
            get
            {
                return ((int)this.Obj.PingInterval);
            }
            set
            {
                // A null input stores default(PingIntervalType), which is the enum's zero value.
                // Any other integer is cast directly, without checking it against Enums, so
                // passing (int)PingIntervalType.Seconds30 stores Seconds30.
                this.Obj.PingInterval = (value.HasValue) ? (PingIntervalType)value.Value : default(PingIntervalType);
            }
        }

        public PingIntervalProperty()
        {
            this.Metadata = new ObjMetadata()
            {
                Category = "appsettings",
                Id = PingIntervalProperty.METADATA_ID,
                Name = PingIntervalProperty.METADATA_ID,
                DisplayCategory = MainPropertyStrings.SettingPropertyCategory_ApplicationSettings,
                DisplayName = MainPropertyStrings.SettingPropertyName_PingInterval,
                ValueType = DataType.Enum
            };

            // The keys come from casting enum members. If two listed members shared a numeric
            // value, Dictionary.Add would throw ArgumentException during construction.
            this.Enums = new Dictionary<int, string>
            {
                { (int)PingIntervalType.Seconds5, MainPropertyStrings.SettingPropertyPingIntervalDisplay_05Seconds },
                { (int)PingIntervalType.Seconds10, MainPropertyStrings.SettingPropertyPingIntervalDisplay_10Seconds },
                { (int)PingIntervalType.Seconds15, MainPropertyStrings.SettingPropertyPingIntervalDisplay_15Seconds },
                { (int)PingIntervalType.Seconds30, MainPropertyStrings.SettingPropertyPingIntervalDisplay_30Seconds },
                { (int)PingIntervalType.Seconds60, MainPropertyStrings.SettingPropertyPingIntervalDisplay_60Seconds },
                { (int)PingIntervalType.Seconds120, MainPropertyStrings.SettingPropertyPingIntervalDisplay_120Seconds }
            };
            this.Min = 1;
            this.Max = 1;
        }
    }
}
