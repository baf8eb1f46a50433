/*
 * Exposes a pesticide's creation timestamp as a read-only, hidden date-time property. The value is
 * stored on the model as a nullable tick count, and the farm time-zone helper is handed to the
 * base class.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Masterdata.Pesticides.Property
{
    /// <summary>
    /// <para>Property for the creation time [Pesticide.CreatedTime].</para>
    /// <para>Time is in UTC, i.e. convert to [FarmSettingsProperty.Timezone] for local time.</para>
    /// </summary>
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<Pesticide>
    {
        public static readonly string METADATA_ID = "createdtime";

        #region ObjProperty
        /// <summary>
        /// Reads and writes CreatedTime directly, so a model without a creation time yields null.
        /// </summary>
        protected override Int64? InternalTicksValue
        {
            get { return Obj.CreatedTime; }
            set { Obj.CreatedTime = value; }
        }
        #endregion

        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper)
            : base(farmTimeZoneHelper)
        {
            // Id and Name both use METADATA_ID, and the property is flagged read-only and hidden.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Created,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false
            };
        }
    }
}
