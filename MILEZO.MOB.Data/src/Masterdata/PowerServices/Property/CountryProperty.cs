/*
 * Binds PowerService.Country to a country-lookup property backed by the given Country manager. The
 * base builds the Metadata.
 */
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.PowerService;

namespace MILEZO.MOB.Data.Masterdata.PowerServices.Property
{
	public class CountryProperty : BaseCountryProperty<PowerService>
	{
		public static readonly string METADATA_ID = "country";

		protected override string InternalValue
		{
			get { return Obj.Country; }
			set { Obj.Country = value; }
		}

		public CountryProperty(ITypeObjectPropModelManager<Country> manager) : base(manager)
		{
			var objInfo = new PowerServiceObjectInfo();
			// Only Id, Name and Required are overwritten here; the display name and value type
			// stay as the base sets them.
			Metadata.Id = METADATA_ID;
			Metadata.Name = METADATA_ID;
			Metadata.Required = objInfo.Country.Required;
		}
	}
}
