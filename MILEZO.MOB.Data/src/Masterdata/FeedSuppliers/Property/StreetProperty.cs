/*
 * String property for a FeedSupplier's street. Its required flag and maximum length come from a
 * FeedSupplierObjectInfoExtensions instance.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property
{
	public class StreetProperty : BaseTypeStringObjProperty<FeedSupplier>
	{
		public static readonly string METADATA_ID = "street";

		protected override string InternalValue
		{
			get => Obj.Street;
			set => Obj.Street = value;
		}

		public StreetProperty()
		{
			var objectInfo = new FeedSupplierObjectInfoExtensions();

			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				Required = objectInfo.Street.Required,
				DisplayName = MasterDataPropertyStrings.FeedSupplierPropertyName_Street,
				ValueType = DataType.String
			};
			
			// Max follows the shared Street length, so a change there needs no edit here.
			Min = 0;
			Max = objectInfo.Street.MaxLength;
		}
	}
}
