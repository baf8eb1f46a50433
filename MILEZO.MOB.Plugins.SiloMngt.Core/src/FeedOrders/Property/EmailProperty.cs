/*
 * Exposes the order's Email field as a string property. Reads and writes go straight to the order,
 * while the metadata marks the property read-only and reuses the user email label.
 */
using System;

using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.FeedOrders.Orders;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property
{
    public class EmailProperty : BaseTypeStringObjProperty<Order>
    {
        #region Properties
        // Internal Properties
        protected override string InternalValue
        {
            // Obj must be set before the value is read or written, because both accessors
            // dereference it.
            get
            {
                return Obj.Email;
            }
            set
            {
                Obj.Email = value;
            }
        }
        #endregion

        #region Constructor
        public EmailProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MILEZO.MOB.Data.Resources.PropertyStrings.UserPropertyName_Email,
                ValueType = DataType.String,
                ReadOnly = true,
            };
        }

        #endregion

        #region Fields
        public static readonly string METADATA_ID = "email";
        #endregion
    }
}
