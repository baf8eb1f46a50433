/*
 * Binds ServiceProvider.Fax to a string property. Its Required flag and maximum length come from
 * ServiceProviderObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.ServiceProvider;

namespace MILEZO.MOB.Data.Masterdata.ServiceProviders.Property
{
	public class FaxProperty : BaseTypeStringObjProperty<ServiceProvider>
	{
		public static readonly string METADATA_ID = "fax";

		protected override string InternalValue
		{
			get { return Obj.Fax; }
			set { Obj.Fax = value; }
		}

		public FaxProperty()
		{
			var objInfo = new ServiceProviderObjectInfo();
			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = MasterDataPropertyStrings.ServiceProviderPropertyName_Fax,
				ValueType = DataType.String,
				Required = objInfo.Fax.Required
			};

			// With Min at 0, an empty fax passes the length check and only fails if Required is
			// set.
			Min = 0;
			Max = objInfo.Fax.MaxLength;
		}
	}
}
