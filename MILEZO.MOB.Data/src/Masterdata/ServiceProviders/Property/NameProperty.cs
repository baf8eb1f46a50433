/*
 * Binds ServiceProvider.Name to an editable string property. Its Required flag and maximum length
 * come from ServiceProviderObjectInfo, so the limits follow that definition.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.ServiceProvider;

namespace MILEZO.MOB.Data.Masterdata.ServiceProviders.Property
{
	public class NameProperty : BaseTypeStringObjProperty<ServiceProvider>
	{
		public static readonly string METADATA_ID = "name";

		protected override string InternalValue
		{
			get { return Obj.Name; }
			set { Obj.Name = value; }
		}

		public NameProperty()
		{
			var objInfo = new ServiceProviderObjectInfo();
			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = MasterDataPropertyStrings.ServiceProviderPropertyName_Name,
				ValueType = DataType.String,
				Required = objInfo.Name.Required
			};

			// The length range is 0 to objInfo.Name.MaxLength.
			Min = 0;
			Max = objInfo.Name.MaxLength;
		}
	}
}
