/*
 * String property for a Disinfectant's name. Its required flag and maximum length are taken from
 * DisinfectantObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Disinfectant;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.Disinfectants.Property
{
	public class NameProperty : BaseTypeStringObjProperty<Disinfectant>
	{
		public static readonly string METADATA_ID = "name";

		protected override string InternalValue
		{
			get => Obj.Name;
			set => Obj.Name = value;
		}
	    
		public NameProperty()
		{
			var objectInfo = new DisinfectantObjectInfo();

			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = MasterDataPropertyStrings.DisinfectantPropertyName_Name,
				ValueType = DataType.String,
				Required = objectInfo.Name.Required
			};

			// Max follows DisinfectantObjectInfo's Name length, so a change to that shared limit
			// needs no edit here.
			Min = 0;
			Max = objectInfo.Name.MaxLength;
		}
	}
}
