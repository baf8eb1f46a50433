/*
 * Binds ServiceProvider.Region to a string property for editing. Its Required flag and maximum
 * length come from ServiceProviderObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.ServiceProvider;

namespace MILEZO.MOB.Data.Masterdata.ServiceProviders.Property
{
    public class RegionProperty : BaseTypeStringObjProperty<ServiceProvider>
	{
		public static readonly string METADATA_ID = "region";

		protected override string InternalValue
		{
			get { return Obj.Region; }
			set { Obj.Region = value; }
		}

		public RegionProperty()
		{
			var objInfo = new ServiceProviderObjectInfo();
			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = MasterDataPropertyStrings.ServiceProviderPropertyName_Region,
				ValueType = DataType.String,
				Required = objInfo.Region.Required
			};

			// With Min at 0, an empty region passes the length check unless Required is set.
			Min = 0;
			Max = objInfo.Region.MaxLength;
		}
	}
}
