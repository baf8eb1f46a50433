/*
 * Exposes a supplier's ContactPerson as a string property. Its metadata id is "contactperson", and
 * whether it is required and its maximum length both come from AnimalSupplierObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main;
using MILEZO.Shared.Plugins.Main.AnimalSupplier;

namespace MILEZO.MOB.Data.Masterdata.AnimalSuppliers.Property
{   
    /// <summary>
	/// Contact person property
	/// </summary>
    public class ContactPersonProperty : BaseTypeStringObjProperty<AnimalSupplier>
    {
		#region Variables
		public static readonly string METADATA_ID = "contactperson";
		#endregion

		#region Getter / Setter

		protected override string InternalValue
		{
			get { return Obj.ContactPerson; }
			set { Obj.ContactPerson = value; }
		}
		#endregion

		public ContactPersonProperty()
		{
			var meta = new AnimalSupplierObjectInfo();

			Metadata = new ObjMetadata()
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = PropertyStrings.BirdSupplierPropertyName_ContactPerson,
				ValueType = DataType.String,
				Required = meta.ContactPerson.Required,
			};
			 
			// Only the maximum is taken from the object info; the minimum stays fixed at 0.
			Min = 0;
			Max = meta.ContactPerson.MaxLength;
		}
	}
}
