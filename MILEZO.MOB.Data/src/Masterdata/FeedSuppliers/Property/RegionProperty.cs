/*
 * String property for a FeedSupplier's region. Its required flag and maximum length come from a
 * FeedSupplierObjectInfoExtensions instance.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property
{
	public class RegionProperty : BaseTypeStringObjProperty<FeedSupplier>
	{
		public static readonly string METADATA_ID = "region";

		protected override string InternalValue
		{
			get => Obj.Region;
			set => Obj.Region = value;
		}

		public RegionProperty()
		{
			var objectInfo = new FeedSupplierObjectInfoExtensions();

			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				Required = objectInfo.Region.Required,
				DisplayName = MasterDataPropertyStrings.FeedSupplierPropertyName_Region,
				ValueType = DataType.String
			};

			// Max follows the shared Region length, keeping this bound in step with that
			// definition.
			Min = 0;
			Max = objectInfo.Region.MaxLength;
		}
	}
}
