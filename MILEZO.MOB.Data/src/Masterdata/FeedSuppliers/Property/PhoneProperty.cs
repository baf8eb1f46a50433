/*
 * String property for a FeedSupplier's phone number. Its required flag and maximum length come
 * from a FeedSupplierObjectInfoExtensions instance.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property
{
	public class PhoneProperty : BaseTypeStringObjProperty<FeedSupplier>
	{
		public static readonly string METADATA_ID = "phone";

		protected override string InternalValue
		{
			get => Obj.Phone;
			set => Obj.Phone = value;
		}
	    
		public PhoneProperty()
		{
			var objectInfo = new FeedSupplierObjectInfoExtensions();

			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				Required = objectInfo.Phone.Required,
				DisplayName = MasterDataPropertyStrings.FeedSupplierPropertyName_Phone,
				ValueType = DataType.String
			};

			// Max follows the shared Phone length, keeping this bound in step with that
			// definition.
			Min = 0;
			Max = objectInfo.Phone.MaxLength;
		}
	}
}
