/*
 * Binds PowerService.City to a string property for display and editing. Its required flag and
 * maximum length come from PowerServiceObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.PowerService;

namespace MILEZO.MOB.Data.Masterdata.PowerServices.Property
{
	public class CityProperty : BaseTypeStringObjProperty<PowerService>
	{
		public static readonly string METADATA_ID = "city";

		protected override string InternalValue
		{
			get { return Obj.City; }
			set { Obj.City = value; }
		}

		public CityProperty()
		{
			// objInfo holds the shared field rules, which keeps this property's limits in line
			// with them.
			var objInfo = new PowerServiceObjectInfo();
			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = MasterDataPropertyStrings.PowerServicePropertyName_City,
				ValueType = DataType.String,
				Required = objInfo.City.Required
			};

			// Min is 0, so an empty city passes the length check unless Required is set.
			Min = 0;
			Max = objInfo.City.MaxLength;
		}
	}
}
