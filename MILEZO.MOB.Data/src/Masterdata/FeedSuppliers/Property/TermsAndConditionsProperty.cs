/*
 * Node-typed FeedSupplier property for terms and conditions. It sets only metadata and overrides
 * no value accessor, so value handling stays with BaseTypeNodeObjProperty.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property
{
	public class TermsAndConditionsProperty : BaseTypeNodeObjProperty<FeedSupplier>
	{
		public static readonly string METADATA_ID = "termsandconditions";

		public TermsAndConditionsProperty()
		{
			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = MasterDataPropertyStrings.FeedSupplierPropertyName_TermsAndConditions,
				ValueType = DataType.Node
			};
		}
	}
}
