/*
 * Wraps an attachment's ModifiedTime ticks as a read-only, hidden date-time property with id
 * "modifiedtime". It uses the farm time-zone helper and a custom display.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Attachments.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<Attachment>
    {
        public static readonly string METADATA_ID = "modifiedtime";

        #region Constructors
        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_LastUpdated,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false,
            };
        }
        #endregion

        /// <summary>
        /// Display text comes from the base class's ShowTimeIfToday helper instead of the default
        /// date-time display.
        /// </summary>
        public override string GetDisplay() => ShowTimeIfToday();

        protected override long? InternalTicksValue
        {
            get => Obj.ModifiedTime;
            set => Obj.ModifiedTime = value;
        }
    }
}
