/*
 * Exposes a supplier's Country as a country-typed property. The base class receives the country
 * manager and creates the metadata; this class only sets the id, the name and the required flag.
 */
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main;
using MILEZO.Shared.Plugins.Main.AnimalSupplier;

namespace MILEZO.MOB.Data.Masterdata.AnimalSuppliers.Property 
{

	/// <summary>
	/// Country property
	/// </summary>
	public class CountryProperty : BaseCountryProperty<AnimalSupplier>
	{
		#region Variables
		public static readonly string METADATA_ID = "country";
		#endregion

		#region Getter / Setter

		protected override string InternalValue
		{
			get { return Obj.Country; }
			set { Obj.Country = value; }
		}
		#endregion

		public CountryProperty(ITypeObjectPropModelManager<Country> manager) : base(manager)
    	{
			var meta = new AnimalSupplierObjectInfo();

			// Metadata already exists from the base constructor, so only these fields are replaced
			// and the other base settings stay.
			Metadata.Id = METADATA_ID;
			Metadata.Name = METADATA_ID;

			Metadata.Required = meta.Country.Required;
		}

	} 

}
