/*
 * String property for a FeedSupplier's postal code. Its required flag and maximum length come from
 * a FeedSupplierObjectInfoExtensions instance.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property
{
	public class PostalCodeProperty : BaseTypeStringObjProperty<FeedSupplier>
	{
		public static readonly string METADATA_ID = "postalcode";

		protected override string InternalValue
		{
			get => Obj.PostalCode;
			set => Obj.PostalCode = value;
		}

		public PostalCodeProperty()
		{
			var objectInfo = new FeedSupplierObjectInfoExtensions();

			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				Required = objectInfo.PostalCode.Required,
				DisplayName = MasterDataPropertyStrings.FeedSupplierPropertyName_PostalCode,
				ValueType = DataType.String
			};

			// Max follows the shared PostalCode length, so a change there needs no edit here.
			Min = 0;
			Max = objectInfo.PostalCode.MaxLength;
		}
	}
}
