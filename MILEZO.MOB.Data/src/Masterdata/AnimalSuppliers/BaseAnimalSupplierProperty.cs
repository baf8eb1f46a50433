/*
 * Base class for properties whose value is a reference to an animal supplier. It fixes the
 * resource id, sets object-typed metadata with the supplier display name, and shows the referenced
 * supplier by its Name.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Validator;
using MILEZO.Shared.Plugins.Main;


namespace MILEZO.MOB.Data.Masterdata.AnimalSuppliers
{
	public abstract class BaseAnimalSupplierProperty<TObj> : BaseTypeObjectObjProperty<TObj, AnimalSupplier> where TObj : class
	{
		public override string ResourceId
		{
			get
			{
				return "masterdata/animalsuppliers";
			}
		}

		protected BaseAnimalSupplierProperty(ITypeObjectPropModelManager<AnimalSupplier> manager) : base(manager)
		{
			Metadata = new ObjMetadata() 
			{
					DisplayName = MasterDataPropertyStrings.AnimalSupplierPropertyName,
			    	ValueType = DataType.Object
			};
		}
		
		protected override string GetString(AnimalSupplier obj)
		{
			if (obj != null)
			{
				return obj.Name;
			}

			// When no supplier is referenced, the display text is "-" rather than null or empty.
			return "-";
		}
	}

}
