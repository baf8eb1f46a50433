/*
 * String property for a Component's product number. Its required flag and maximum length come from
 * ComponentObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Component;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.Components.Property
{
	public class ProductNumberProperty : BaseTypeStringObjProperty<Component>
	{
		public static readonly string METADATA_ID = "productnumber";

		protected override string InternalValue
		{
			get => Obj.ProductNumber;
			set => Obj.ProductNumber = value;
		}
	    
		public ProductNumberProperty()
		{
			var objectInfo = new ComponentObjectInfo();

			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = MasterDataPropertyStrings.ComponentPropertyName_ProductNumber,
				ValueType = DataType.String,
				Required = objectInfo.ProductNumber.Required
			};

			// Max tracks ComponentObjectInfo's ProductNumber length, keeping this bound in step
			// with that shared definition.
			Min = 0;
			Max = objectInfo.ProductNumber.MaxLength;
		}
	}
}
