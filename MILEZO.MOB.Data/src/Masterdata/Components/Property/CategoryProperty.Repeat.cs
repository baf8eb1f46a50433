/*
 * Exposes a Component's Category as an int property. Its option value pairs the stored number with
 * a display label taken from the category enum.
 */
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Component;
using System.ComponentModel.DataAnnotations;

namespace MILEZO.MOB.Data.Masterdata.Components.Property
{
	public class CategoryProperty : BaseTypeIntObjProperty<Component>
	{
		public static readonly string METADATA_ID = "category";

		/// <summary>
		/// Reads and writes Component.Category directly. Null means no category is set.
		/// </summary>
		protected override int? InternalValue
		{
			get => Obj.Category;
		    set => Obj.Category = value;
		}

		public CategoryProperty()
		{
			var objectInfo = new ComponentObjectInfo();

            Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				Required = objectInfo.Category.Required,
				DisplayName = MasterDataPropertyStrings.ComponentPropertyName_Category,
				ValueType = DataType.Int
			};
		}

		public override string GetDataTypeValue()
		{
		    // Reports Int when a value is set and None when it is null.
		    return Value != null ? DataTypeValue.Int : DataTypeValue.None;
		}

		public override object GetOptionValues()
		{
            // Looks up the field of ComponentHelper.CategoryEnumType whose name matches
            // ObjectValue's string form, and takes its DisplayAttribute if it has one.
            var attr = ComponentHelper.CategoryEnumType.GetField(ObjectValue.ToString()).GetCustomAttributes(false).FirstOrDefault(x => x is DisplayAttribute);

            string str = "";

            if(attr != null)
            {
                var d = attr as DisplayAttribute;
                str = d.GetName();
            }else
            {
                str = ObjectValue.ToString();
            }

			// Returns two items: the raw value, then the label. Without a DisplayAttribute, the
			// label is ObjectValue's own string.
			return new List<object>{Value, str};
		}
	}
}
