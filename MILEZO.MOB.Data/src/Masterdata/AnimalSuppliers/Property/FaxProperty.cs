/*
 * Exposes a supplier's Fax as a string property. Its metadata id is "fax", and it takes its
 * required flag and maximum length from AnimalSupplierObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main;
using MILEZO.Shared.Plugins.Main.AnimalSupplier;

namespace MILEZO.MOB.Data.Masterdata.AnimalSuppliers.Property
{   
    /// <summary>
	/// Fax property
	/// </summary>
    public class FaxProperty : BaseTypeStringObjProperty<AnimalSupplier>
    {
		#region Variables
		public static readonly string METADATA_ID = "fax";
		#endregion

		#region Getter / Setter

		protected override string InternalValue
		{
			get { return Obj.Fax; }
			set { Obj.Fax = value; }
		}
		#endregion

		public FaxProperty()
		{
			var meta = new AnimalSupplierObjectInfo();

			Metadata = new ObjMetadata()
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = PropertyStrings.BirdSupplierPropertyName_Fax,
				ValueType = DataType.String,
				Required = meta.Fax.Required,
			};
			 
			// The minimum length is fixed at 0, while the maximum comes from the shared object
			// info.
			Min = 0;
			Max = meta.Fax.MaxLength;
		}
	}
}
