/*
 * Exposes a pesticide's last-update timestamp as a read-only, hidden date-time property stored as
 * a nullable tick count. It works like CreatedTimeProperty, except that its display text comes
 * from the base helper ShowTimeIfToday.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Masterdata.Pesticides.Property
{
    /// <summary>
    /// <para>Property for the last update time [Pesticide.ModifiedTime].</para>
    /// <para>Time is in UTC, i.e. convert to [FarmSettingsProperty.Timezone] for local time.</para>
    /// </summary>
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<Pesticide>
    {
        public static readonly string METADATA_ID = "modifiedtime";

        #region ObjProperty
        /// <summary>
        /// Reads and writes ModifiedTime directly, so a model that has never been modified yields
        /// null.
        /// </summary>
        protected override Int64? InternalTicksValue
        {
            get { return Obj.ModifiedTime; }
            set { Obj.ModifiedTime = value; }
        }
        #endregion

        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            // Id and Name both use METADATA_ID, and the property is flagged read-only and hidden.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_LastUpdated,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false
            };
        }

        /// <summary>
        /// Overrides the default display with the base helper ShowTimeIfToday, which
        /// CreatedTimeProperty does not use.
        /// </summary>
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }
    }
}
