/*
 * Exposes a Component's Coccidiostat as an int property reported as an enum. Its option value
 * pairs the number with a label from the Coccidiostat enum's DisplayAttribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Helper;
using MILEZO.Shared.Core.Log;
using System.ComponentModel.DataAnnotations;

namespace MILEZO.MOB.Data.Masterdata.Components.Property
{
	public class CoccidiostatProperty : BaseTypeIntObjProperty<Component>
	{
		public static readonly string METADATA_ID = "coccidiostat";

		protected override int? InternalValue
		{
			get => Obj.Coccidiostat;
		    set => Obj.Coccidiostat = value;
		}

		public CoccidiostatProperty()
		{
			// Required is not set here and keeps its default, unlike the component properties that
			// read it from ComponentObjectInfo.
			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = MasterDataPropertyStrings.ComponentPropertyName_Coccidiostat,
				ValueType = DataType.Int
			};
		}

		public override string GetDataTypeValue()
		{
		    // Unlike CategoryProperty, a set value is reported as Enum rather than Int.
		    return Value != null ? DataTypeValue.Enum : DataTypeValue.None;
		}
		
		public override object GetOptionValues()
		{
		    // Finds the Coccidiostat enum field named by ObjectValue's string.
		    // DisplayAttribute.GetName returns its display name, localized when the attribute
		    // names a resource type.
		    var attr = typeof(Coccidiostat).GetField(ObjectValue.ToString()).GetCustomAttributes(false).FirstOrDefault(x => x is DisplayAttribute);
            string str = "";

            if(attr != null)
            {
                var d = attr as DisplayAttribute;
                str = d.GetName();
            }else
            {
                str = ObjectValue.ToString();
            }

		    // Two items: the value, then the label, which falls back to ObjectValue's string.
		    return new List<object> {Value, str};
		}
	}
}
