/*
 * Exposes a supplier's Phone as a string property with metadata id "phone". Whether the field is
 * required and its maximum length are both read from AnimalSupplierObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main;
using MILEZO.Shared.Plugins.Main.AnimalSupplier;

namespace MILEZO.MOB.Data.Masterdata.AnimalSuppliers.Property
{   
    /// <summary>
	/// Phone property
	/// </summary>
    public class PhoneProperty : BaseTypeStringObjProperty<AnimalSupplier>
    {
		#region Variables
		public static readonly string METADATA_ID = "phone";
		#endregion

		#region Getter / Setter

		protected override string InternalValue
		{
			get { return Obj.Phone; }
			set { Obj.Phone = value; }
		}
		#endregion

		public PhoneProperty()
		{
			var meta = new AnimalSupplierObjectInfo();

			Metadata = new ObjMetadata()
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = PropertyStrings.BirdSupplierPropertyName_Phone,
				ValueType = DataType.String,
				Required = meta.Phone.Required,
			};
			 
			// The minimum is fixed at 0, and the maximum changes only when the shared object info
			// changes.
			Min = 0;
			Max = meta.Phone.MaxLength;
		}
	}
}
