/*
 * Binds ServiceProvider.Phone to a string property for editing. Its Required flag and maximum
 * length come from ServiceProviderObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.ServiceProvider;

namespace MILEZO.MOB.Data.Masterdata.ServiceProviders.Property
{
	public class PhoneProperty : BaseTypeStringObjProperty<ServiceProvider>
	{
		public static readonly string METADATA_ID = "phone";

		protected override string InternalValue
		{
			get { return Obj.Phone; }
			set { Obj.Phone = value; }
		}

		public PhoneProperty()
		{
			var objInfo = new ServiceProviderObjectInfo();
			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = MasterDataPropertyStrings.ServiceProviderPropertyName_Phone,
				ValueType = DataType.String,
				Required = objInfo.Phone.Required
			};

			// Min is 0, so an empty phone only fails validation when Required is true.
			Min = 0;
			Max = objInfo.Phone.MaxLength;
		}
	}
}
