/*
 * Binds ServiceProvider.PostalCode to a string property. The code is stored as free text with no
 * numeric check, and its Required flag and maximum length come from ServiceProviderObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.ServiceProvider;

namespace MILEZO.MOB.Data.Masterdata.ServiceProviders.Property
{
    public class PostalCodeProperty : BaseTypeStringObjProperty<ServiceProvider>
	{
		public static readonly string METADATA_ID = "postalcode";

		protected override string InternalValue
		{
			get { return Obj.PostalCode; }
			set { Obj.PostalCode = value; }
		}

		public PostalCodeProperty()
		{
			var objInfo = new ServiceProviderObjectInfo();
			Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.ServiceProviderPropertyName_PostalCode,
                ValueType = DataType.String,
				Required = objInfo.PostalCode.Required
            };

			// The allowed length is 0 to objInfo.PostalCode.MaxLength, so an empty code is
			// accepted unless Required is set.
			Min = 0;
			Max = objInfo.PostalCode.MaxLength;
		}
	}
}
