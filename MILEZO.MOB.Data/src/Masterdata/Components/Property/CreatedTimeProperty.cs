/*
 * Read-only, hidden property over a component's creation time, kept as nullable ticks on the
 * model, with the farm time-zone helper handed to the date-time base.
 */
using System;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.Components.Property
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<Component>
    {
        public static readonly string METADATA_ID = "createdtime";

        #region Properties
        /// <summary>
        /// Getter and setter go straight to Obj.CreatedTime, so Obj must be set before either is
        /// used.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get
            {
                return Obj.CreatedTime;
            }

            set
            {
                Obj.CreatedTime = value;
            }
        }
        #endregion

        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper)
            :base(farmTimeZoneHelper)
        {
            // Metadata is replaced whole rather than amended.
            this.Metadata = new ObjMetadata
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
