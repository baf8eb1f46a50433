/*
 * Wraps an attachment's CreatedTime ticks as a read-only, hidden date-time property with id
 * "createdtime". It passes the farm time-zone helper to the date-time base class.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Attachments.Property
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<Attachment>
    {
        public static readonly string METADATA_ID = "createdtime";

        #region Constructors
        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Created,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false,
            };
        }
        #endregion

        /// <summary>
        /// Raw ticks move straight to and from CreatedTime. Null means no time is set.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get => Obj.CreatedTime;
            set => Obj.CreatedTime = value;
        }
    }
}
