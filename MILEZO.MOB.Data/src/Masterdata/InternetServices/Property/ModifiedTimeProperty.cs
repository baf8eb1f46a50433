/*
 * Exposes the record's ModifiedTime ticks as a hidden, read-only date-time property labelled as
 * last updated, with FarmTimeZoneHelper passed to the base class.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.InternetServices.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<InternetService>
    {
        public static readonly string METADATA_ID = "modifiedtime";

        /// <summary>
        /// Reads and writes the raw nullable ticks without conversion.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get { return Obj.ModifiedTime; }
            set { Obj.ModifiedTime = value; }
        }

        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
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
        /// Display text comes from the base helper ShowTimeIfToday, unlike CreatedTimeProperty,
        /// which keeps the inherited GetDisplay.
        /// </summary>
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }
    }
}
