/*
 * Yes/No property for whether the order uses the same address as delivery, backed by the nullable
 * Order.SameAsDeliveryAddress.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.FeedOrders.Orders.OrderProperty
{
    public class SameAsDeliveryAddressProperty : BaseTypeBooleanObjProperty<Order>
    {
        public static readonly string METADATA_ID = "sameasdeliveryaddress";

        public SameAsDeliveryAddressProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.FeedOrderPropertyName_SameAsDeliveryAddress,
                ValueType = DataType.Boolean
            };
            // The labels are listed No first and Yes second and are exposed in that order through
            // BoolDisplay.
            mBoolDisplay = new string[]
            {
                DataStrings.BooleanPropertyValue_No,
                DataStrings.BooleanPropertyValue_Yes
            };
        }

        /// <summary>
        /// Filled only in the constructor. BoolDisplay returns this same array reference on every
        /// call, so callers share one array.
        /// </summary>
        private string[] mBoolDisplay;
        public override string[] BoolDisplay
        {
            get
            {
                return mBoolDisplay;
            }
        }

        protected override bool? InternalValue
        {
            get
            {
                return Obj.SameAsDeliveryAddress;
            }
            set
            {
                Obj.SameAsDeliveryAddress = value;
            }
        }
    }
}
