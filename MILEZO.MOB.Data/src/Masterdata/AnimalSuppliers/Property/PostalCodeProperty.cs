/*
 * Exposes a supplier's PostalCode as a string property with metadata id "postalcode". Its required
 * flag and maximum length are taken from AnimalSupplierObjectInfo when the property is built.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main;
using MILEZO.Shared.Plugins.Main.AnimalSupplier;

namespace MILEZO.MOB.Data.Masterdata.AnimalSuppliers.Property
{   
    /// <summary>
	/// PostalCode property
	/// </summary>
    public class PostalCodeProperty : BaseTypeStringObjProperty<AnimalSupplier>
    {
		#region Variables
		public static readonly string METADATA_ID = "postalcode";
		#endregion

		#region Getter / Setter

		protected override string InternalValue
		{
			get { return Obj.PostalCode; }
			set { Obj.PostalCode = value; }
		}
		#endregion

		public PostalCodeProperty()
		{
			var meta = new AnimalSupplierObjectInfo();

			Metadata = new ObjMetadata()
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = PropertyStrings.BirdSupplierPropertyName_PostalCode,
				ValueType = DataType.String,
				Required = meta.PostalCode.Required,
			};
			 
			// Only the maximum follows the object info; the minimum stays 0 for every instance.
			Min = 0;
			Max = meta.PostalCode.MaxLength;
		}
	}
}
