/*
 * String property for a Disinfectant's description. Its required flag and maximum length are taken
 * from DisinfectantObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Disinfectant;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.Disinfectants.Property
{
	public class DescriptionProperty : BaseTypeStringObjProperty<Disinfectant>
	{
		public static readonly string METADATA_ID = "description";

		protected override string InternalValue
		{
			get => Obj.Description;
			set => Obj.Description = value;
		}
	    
		public DescriptionProperty()
		{
			var objectInfo = new DisinfectantObjectInfo();

			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = MasterDataPropertyStrings.DisinfectantPropertyName_Description,
				ValueType = DataType.String,
				Required = objectInfo.Description.Required
			};

			// Max follows DisinfectantObjectInfo's Description length, so changing that shared
			// limit changes this bound.
			Min = 0;
			Max = objectInfo.Description.MaxLength;
		}
	}
}
