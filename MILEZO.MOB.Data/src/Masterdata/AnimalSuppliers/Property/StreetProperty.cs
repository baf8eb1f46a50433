/*
 * Exposes a supplier's Street as a string property with metadata id "street". Whether it is
 * required and how long it may be are both read from AnimalSupplierObjectInfo in the constructor.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main;
using MILEZO.Shared.Plugins.Main.AnimalSupplier;

namespace MILEZO.MOB.Data.Masterdata.AnimalSuppliers.Property
{   
    /// <summary>
	/// Street property
	/// </summary>
    public class StreetProperty : BaseTypeStringObjProperty<AnimalSupplier>
    {
		#region Variables
		public static readonly string METADATA_ID = "street";
		#endregion

		#region Getter / Setter

		protected override string InternalValue
		{
			get { return Obj.Street; }
			set { Obj.Street = value; }
		}
		#endregion

		public StreetProperty()
		{
		    var meta = new AnimalSupplierObjectInfo();

			Metadata = new ObjMetadata()
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = PropertyStrings.BirdSupplierPropertyName_Street,
				ValueType = DataType.String,
				Required = meta.Street.Required,
			};
			 
			// The lower limit is fixed at 0, and the upper limit mirrors the object info's Street
			// length.
			Min = 0;
			Max = meta.Street.MaxLength;
		}
	}
}
