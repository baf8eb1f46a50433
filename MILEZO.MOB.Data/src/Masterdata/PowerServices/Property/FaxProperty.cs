/*
 * Binds PowerService.Fax to a string property for editing. Its Required flag and maximum length
 * come from PowerServiceObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.PowerService;

namespace MILEZO.MOB.Data.Masterdata.PowerServices.Property
{
    public class FaxProperty : BaseTypeStringObjProperty<PowerService>
	{
		public static readonly string METADATA_ID = "fax";

		protected override string InternalValue
		{
			get { return Obj.Fax; }
			set { Obj.Fax = value; }
		}

		public FaxProperty()
		{
			var objInfo = new PowerServiceObjectInfo();
			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = MasterDataPropertyStrings.PowerServicePropertyName_Fax,
				ValueType = DataType.String,
				Required = objInfo.Fax.Required
			};

			// The allowed length runs from 0 to objInfo.Fax.MaxLength, so an empty fax passes
			// unless Required is set.
			Min = 0;
			Max = objInfo.Fax.MaxLength;
		}
	}
}
