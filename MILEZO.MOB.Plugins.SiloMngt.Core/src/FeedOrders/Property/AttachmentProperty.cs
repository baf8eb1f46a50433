/*
 * Shows the number of an order's attachments as a node row. The subtitle and Value both return the
 * count formatted with no decimals, and their setters ignore writes.
 */
using System.Collections.Generic;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Units;
using MILEZO.MOB.Data.Property.Helper;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property
{
	public class AttachmentProperty : BaseTypeNodeObjProperty<List<OrderAttachment>>
	{
		public static readonly string METADATA_ID = "attachment";

		public AttachmentProperty()
		{
			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = SiloMngtPropertyStrings.FeedDeliveryPropertyName_Attachment,
				Unit = new AttachmentCountUnit(),
				ValueType = DataType.Node,
			};
		}

		public override string SubTitle
		{
			get
			{
				return GetAttachmentCountDisplay();
			}
			set
			{
			}
		}

		public override string Value
		{
			get
			{
				return SubTitle;
			}
			set
			{
			}
		}

		/// <summary>
		/// Obj must be non-null because its Count is read directly. The summary builder creates
		/// this property only for a non-empty list.
		/// </summary>
		string GetAttachmentCountDisplay()
		{
			return DisplayDataHelper.GetNumberDisplayValue(Obj.Count, 0);
		}
	}
}
