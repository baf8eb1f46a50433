/*
 * Binds ServiceProvider.FarmId to a farm-lookup property using the Farm manager. It is hidden from
 * display, and ServiceProviderObjectInfo decides whether it is required.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.ServiceProvider;

namespace MILEZO.MOB.Data.Masterdata.ServiceProviders.Property
{
	public class FarmIdProperty : BaseFarmProperty<ServiceProvider>
	{
		public static readonly string METADATA_ID = "farmid";

		protected override string InternalValue
		{
			get { return Obj.FarmId; }
			set { Obj.FarmId = value; }
		}

		public FarmIdProperty(ITypeObjectPropModelManager<Farm> manager) : base(manager)
		{
			var objInfo = new ServiceProviderObjectInfo();
			// Metadata already exists from the base constructor, so only these fields change.
			Metadata.Id = METADATA_ID;
			Metadata.Name = METADATA_ID;
			Metadata.Visible = false;
			Metadata.Required = objInfo.FarmId.Required;
		}
	}
}
