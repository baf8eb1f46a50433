/*
 * Exposes a supplier's City as a string property. The required flag and the maximum length are
 * read from AnimalSupplierObjectInfo, and the minimum is set to 0.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main;
using MILEZO.Shared.Plugins.Main.AnimalSupplier;

namespace MILEZO.MOB.Data.Masterdata.AnimalSuppliers.Property
{   
    /// <summary>
	/// City property
	/// </summary>
    public class CityProperty : BaseTypeStringObjProperty<AnimalSupplier>
    {
		#region Variables
		public static readonly string METADATA_ID = "city";
		#endregion

		#region Getter / Setter

		protected override string InternalValue
		{
			get { return Obj.City; }
			set { Obj.City = value; }
		}
		#endregion

		public CityProperty()
		{
			var meta = new AnimalSupplierObjectInfo();

			Metadata = new ObjMetadata()
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = PropertyStrings.BirdSupplierPropertyName_City,
				ValueType = DataType.String,
				Required = meta.City.Required,
			};
			 
			Min = 0;
			// The upper limit follows the shared object info, so changing it there changes it
			// here.
			Max = meta.City.MaxLength;
		}
	}
}
