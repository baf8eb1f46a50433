/*
 * Binds a farm's Country string to the shared country property, which is built on the country
 * model manager.
 */
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Farm;

namespace MILEZO.MOB.Data.Farms.Property
{
  public class CountryProperty : BaseCountryProperty<Farm>
  {
    public static readonly string METADATA_ID = "country";

    protected override string InternalValue
    {
      get { return Obj.Country; }
      set { Obj.Country = value; }
    }

    public CountryProperty(ITypeObjectPropModelManager<Country> manager) : base(manager)
    {
      var farmObjectInfo = new FarmObjectInfo();

      // Only the id, name and required flag change. The label and all other fields stay as the
      // base constructor left them.
      Metadata.Id = METADATA_ID;
      Metadata.Name = METADATA_ID;
      Metadata.Required = farmObjectInfo.Country.Required;
    }
  }
}
