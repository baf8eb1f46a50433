/*
 * Describes a divider entry identified by "divider". It sets only Id, Name and the Divider value
 * type, and carries no display name.
 */
using System;

using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property
{
    public class DividerProperty : BaseTypeDividerProperty
    {
        public DividerProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                ValueType = DataType.Divider,
            };
        }

        public static readonly string METADATA_ID = "divider";
    }
}
