/*
 * Exposes SettingData.RefreshInterval as an enum setting in the appsettings category.
 * InternalValue converts between that stored enum and a nullable int, and the constructor fills in
 * the metadata and an integer-to-display-text table for the listed minute intervals.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Main.Core.Farms.Settings.Property
{
    public class SyncIntervalProperty : BaseTypeEnumObjProperty<SettingData, SyncIntervalType>
    {
        public const string METADATA_ID = "SyncInterval";

        /// <summary>
        /// The property's id is SyncInterval, but it reads and writes the RefreshInterval member of
        /// SettingData.
        /// </summary>
        protected override int? InternalValue
        {
            get
            {
                return ((int)this.Obj.RefreshInterval);
            }
            set
            {
                // A null input stores default(SyncIntervalType), the enum's zero value. Other
                // integers are cast as they are, so (int)SyncIntervalType.Minutes20 stores
                // Minutes20 even though Enums is not consulted.
                this.Obj.RefreshInterval = (value.HasValue) ? (SyncIntervalType)value.Value : default(SyncIntervalType);
            }
        }

        public SyncIntervalProperty()
        {
            this.Metadata = new ObjMetadata()
            {
                Category = "appsettings",
                Id = SyncIntervalProperty.METADATA_ID,
                Name = SyncIntervalProperty.METADATA_ID,
                DisplayCategory = MainPropertyStrings.SettingPropertyCategory_ApplicationSettings,
                DisplayName = MainPropertyStrings.SettingPropertyName_SyncInterval,
                ValueType = DataType.Enum
            };

            // Each key is an enum member cast to int. Two members with equal values would make
            // Dictionary.Add throw while this object is being constructed.
            this.Enums = new Dictionary<int, string>
            {
                { (int)SyncIntervalType.Minutes5, MainPropertyStrings.SettingPropertySyncIntervalDisplay_05Minutes },
                { (int)SyncIntervalType.Minutes10, MainPropertyStrings.SettingPropertySyncIntervalDisplay_10Minutes },
                { (int)SyncIntervalType.Minutes20, MainPropertyStrings.SettingPropertySyncIntervalDisplay_20Minutes },
                { (int)SyncIntervalType.Minutes30, MainPropertyStrings.SettingPropertySyncIntervalDisplay_30Minutes },
                { (int)SyncIntervalType.Minutes60, MainPropertyStrings.SettingPropertySyncIntervalDisplay_60Minutes }
            };
            this.Min = 1;
            this.Max = 1;
        }
    }
}
