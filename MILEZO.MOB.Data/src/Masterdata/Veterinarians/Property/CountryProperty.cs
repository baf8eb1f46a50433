using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Masterdata.Veterinarians.Property
{
    /// <summary>
    /// Binds a veterinarian's Country string to the shared country-reference base, which receives
    /// the country manager. The base already builds Metadata, so the constructor only patches the
    /// id, the name and the required flag.
    /// </summary>
    public class CountryProperty : BaseCountryProperty<Veterinarian>
    {
        public static readonly string METADATA_ID = "country";

        protected override string InternalValue { get => Obj.Country; set => Obj.Country = value; }

        public CountryProperty(ITypeObjectPropModelManager<Country> manager) :
            base(manager)
        {
            var info = new Shared.Plugins.Main.Veterinarian.VeterinarianObjectInfo();
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = info.Country.Required;
        }
    }
}
