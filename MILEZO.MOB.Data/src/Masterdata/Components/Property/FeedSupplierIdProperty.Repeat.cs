/*
 * Links a Component to a FeedSupplier record by id, using the injected feed supplier manager to
 * resolve the reference.
 */
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Component;

namespace MILEZO.MOB.Data.Masterdata.Components.Property
{
	public class FeedSupplierIdProperty : BaseMasterdataProperty<Component, FeedSupplier>
	{
		public static readonly string METADATA_ID = "feedsupplierid";

		protected override string InternalValue
		{
			get => Obj.FeedSupplierId;
		    set => Obj.FeedSupplierId = value;
		}
		
		public FeedSupplierIdProperty(ITypeObjectPropModelManager<FeedSupplier> manager) : base(manager)
		{
			var objectInfo = new ComponentObjectInfo();

			Metadata.Id = METADATA_ID;
			Metadata.Name = METADATA_ID;

			// Typed as Object because the value points at another record. It is marked optional
			// here instead of reading the flag from ComponentObjectInfo.
			Metadata.ValueType = DataType.Object;

			Metadata.Required = false;

			Metadata.DisplayName = MasterDataPropertyStrings.ComponentPropertyName_FeedSupplierId;
		}
	}
}
