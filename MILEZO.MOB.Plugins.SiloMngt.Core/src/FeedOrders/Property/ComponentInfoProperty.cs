/*
 * Combines three order-item properties into one custom display entry. TitleInfo, DetailInfo and
 * ValueInfo return the display text of the component id, silo id and amount properties given to
 * the constructor. The entry holds no value of its own, because InternalValue always reads null
 * and ignores writes.
 */
using System;

using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using OrderItemProperty = MILEZO.MOB.Data.FeedOrders.Orders.OrderItemProperty;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property
{
    public class ComponentInfoProperty : BaseTypeStringObjProperty<OrderItem>
    {
        #region Properties

        protected override string InternalValue
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Each read calls GetDisplay on the stored property again, so the text follows later
        /// changes to the item. A property passed in as null fails only when it is read.
        /// </summary>
        public string TitleInfo
        {
            get { return mComponentIdProperty.GetDisplay(); }
        }

        public string DetailInfo
        {
            get { return mSiloIdProperty.GetDisplay(); }
        }

        public string ValueInfo
        {
            get { return mAmountProperty.GetDisplay(); }
        }
        #endregion

        #region Constructors

        public ComponentInfoProperty(string id, OrderItemProperty.ComponentIdProperty componentIdProp, OrderItemProperty.SiloIdProperty siloIdProp, OrderItemProperty.AmountProperty amountProp)
        {
            // The id comes from the caller, so several instances can exist side by side under
            // different ids. DisplayName is left empty.
            Metadata = new ObjMetadata
            {
                Id = id,
                Name = id,
                DisplayName = string.Empty,
                ValueType = DataType.Custom,
            };

            mComponentIdProperty = componentIdProp;
            mSiloIdProperty = siloIdProp;
            mAmountProperty = amountProp;
        }

        #endregion

        #region Field

        private OrderItemProperty.ComponentIdProperty mComponentIdProperty;
        private OrderItemProperty.SiloIdProperty mSiloIdProperty;
        private OrderItemProperty.AmountProperty mAmountProperty;

        #endregion

    }
}
