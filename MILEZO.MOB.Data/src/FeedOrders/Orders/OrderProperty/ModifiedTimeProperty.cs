/*
 * Hidden, read-only last-updated time of an order, backed by nullable ticks in Order.ModifiedTime.
 * It differs from the created-time property only in how its value is displayed.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.FeedOrders.Orders.OrderProperty
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<Order>
    {
        public static readonly string METADATA_ID = "modifiedtime";

        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata()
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
        /// Overrides the default date-time text and hands display to the base ShowTimeIfToday
        /// helper.
        /// </summary>
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }

        protected override long? InternalTicksValue
        {
            get
            {
                return Obj.ModifiedTime;
            }
            set
            {
                Obj.ModifiedTime = value;
            }
        }
    }
}
