/*
 * String property for a Component's name. Its required flag and maximum length are taken from
 * ComponentObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Component;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.Components.Property
{
	public class NameProperty : BaseTypeStringObjProperty<Component>
	{
		public static readonly string METADATA_ID = "name";

		protected override string InternalValue
		{
			get => Obj.Name;
			set => Obj.Name = value;
		}
	    
		public NameProperty()
		{
			var objectInfo = new ComponentObjectInfo();

			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = MasterDataPropertyStrings.ComponentPropertyName_Name,
				ValueType = DataType.String,
				Required = objectInfo.Name.Required
			};

			// Min is 0 and Max follows ComponentObjectInfo's Name length, so changing that shared
			// limit changes this bound with no edit here.
			Min = 0;
			Max = objectInfo.Name.MaxLength;
		}
	}
}
