/*
 * Binds PowerService.ContactPerson to a string property for editing. Its Required flag and maximum
 * length come from PowerServiceObjectInfo instead of being fixed here.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.PowerService;

namespace MILEZO.MOB.Data.Masterdata.PowerServices.Property
{
	public class ContactPersonProperty : BaseTypeStringObjProperty<PowerService>
	{
		public static readonly string METADATA_ID = "ContactPerson";

		protected override string InternalValue
		{
			get { return Obj.ContactPerson; }
			set { Obj.ContactPerson = value; }
		}

		public ContactPersonProperty()
		{
			var objInfo = new PowerServiceObjectInfo();
			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = MasterDataPropertyStrings.PowerServicePropertyName_ContactPerson,
				ValueType = DataType.String,
				Required = objInfo.ContactPerson.Required
			};

			// Length range is 0 to objInfo.ContactPerson.MaxLength, so empty input only fails when
			// Required is set.
			Min = 0;
			Max = objInfo.ContactPerson.MaxLength;
		}
	}
}
