/*
 * Binds ServiceProvider.Street to a string property for editing. Its Required flag and maximum
 * length come from ServiceProviderObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.ServiceProvider;

namespace MILEZO.MOB.Data.Masterdata.ServiceProviders.Property
{
	public class StreetProperty : BaseTypeStringObjProperty<ServiceProvider>
	{
		public static readonly string METADATA_ID = "street";

		protected override string InternalValue
		{
			get { return Obj.Street; }
			set { Obj.Street = value; }
		}

		public StreetProperty()
		{
			var objInfo = new ServiceProviderObjectInfo();
			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = MasterDataPropertyStrings.ServiceProviderPropertyName_Street,
				ValueType = DataType.String,
				Required = objInfo.Street.Required
			};

			// The street's length may run from 0 to objInfo.Street.MaxLength.
			Min = 0;
			Max = objInfo.Street.MaxLength;
		}
	}
}
