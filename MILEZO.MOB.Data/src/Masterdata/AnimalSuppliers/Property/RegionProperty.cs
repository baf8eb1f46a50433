/*
 * Exposes a supplier's Region as a string property with metadata id "region". Both the required
 * flag and the maximum length are read from a new AnimalSupplierObjectInfo in the constructor.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main;
using MILEZO.Shared.Plugins.Main.AnimalSupplier;

namespace MILEZO.MOB.Data.Masterdata.AnimalSuppliers.Property
{   
    /// <summary>
	/// Region property
	/// </summary>
    public class RegionProperty : BaseTypeStringObjProperty<AnimalSupplier>
    {
		#region Variables
		public static readonly string METADATA_ID = "region";
		#endregion

		#region Getter / Setter

		protected override string InternalValue
		{
			get { return Obj.Region; }
			set { Obj.Region = value; }
		}
		#endregion

		public RegionProperty()
		{
			var meta = new AnimalSupplierObjectInfo();

			Metadata = new ObjMetadata()
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = PropertyStrings.BirdSupplierPropertyName_Region,
				ValueType = DataType.String,
				Required = meta.Region.Required,
			};
			 
			// The minimum of 0 is set here, while the maximum is whatever the object info gives
			// for Region.
			Min = 0;
			Max = meta.Region.MaxLength;
		}
	}
}
