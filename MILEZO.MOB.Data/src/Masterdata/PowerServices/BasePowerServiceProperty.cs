/*
 * Defines the shared base for PowerService-valued properties, so other models can reference a
 * power service. It gets PowerService lookups from the injected manager and supplies the resource
 * id, display metadata and text form. The resource id matches the one PowerServiceManager and
 * PowerServiceApiManager use.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.PowerServices
{
	public abstract class BasePowerServiceProperty<TObj> : BaseTypeObjectObjProperty<TObj, PowerService> where TObj : class
	{
		public override string ResourceId
		{
			get
			{
				return "masterdata/powerservices";
			}
		}

		protected BasePowerServiceProperty(ITypeObjectPropModelManager<PowerService> manager) : base(manager)
		{
			Metadata = new ObjMetadata
			{
				DisplayName = MasterDataPropertyStrings.PowerServicePropertyName,
				ValueType = DataType.Object
			};
		}

		protected override string GetString(PowerService obj)
		{
			// A missing power service shows as "-" rather than an empty string.
			return obj != null ? obj.Name : "-";
		}
	}
}
