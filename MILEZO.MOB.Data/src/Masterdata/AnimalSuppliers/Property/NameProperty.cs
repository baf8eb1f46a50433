/*
 * Exposes a supplier's Name as a string property. Its required flag and maximum length come from
 * AnimalSupplierObjectInfo, and the same Name field is what BaseAnimalSupplierProperty shows for
 * references.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main;
using MILEZO.Shared.Plugins.Main.AnimalSupplier;

namespace MILEZO.MOB.Data.Masterdata.AnimalSuppliers.Property
{   
    /// <summary>
	/// Name property
	/// </summary>
    public class NameProperty : BaseTypeStringObjProperty<AnimalSupplier>
    {
		#region Variables
		public static readonly string METADATA_ID = "name";
		#endregion

		#region Getter / Setter

		protected override string InternalValue
		{
			get { return Obj.Name; }
			set { Obj.Name = value; }
		}
		#endregion

		public NameProperty()
		{
			var meta = new AnimalSupplierObjectInfo();

			Metadata = new ObjMetadata()
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = PropertyStrings.BirdSupplierPropertyName_Name,
				ValueType = DataType.String,
				Required = meta.Name.Required,
			};
			 
			// The lower bound is fixed at 0; only the upper bound follows the object info.
			Min = 0;
			Max = meta.Name.MaxLength;
		}
	}
}
