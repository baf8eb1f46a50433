/*
 * Binds a farm's City as a string property. Its required flag and maximum length both come from
 * the shared farm field rules in FarmObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Farm;

namespace MILEZO.MOB.Data.Farms.Property
{
  public class CityProperty : BaseTypeStringObjProperty<Farm>
  {
    public static readonly string METADATA_ID = "city";

    protected override string InternalValue
    {
      get { return Obj.City; }
      set { Obj.City = value; }
    }

    public CityProperty()
    {
      var farmObjectInfo = new FarmObjectInfo();

      Metadata = new ObjMetadata
      {
        Id = METADATA_ID,
        Name = METADATA_ID,
        DisplayName = PropertyStrings.FarmPropertyName_City,
        ValueType = DataType.String,
        Required = farmObjectInfo.City.Required
      };
      // A Min of 0 allows an empty value. Max is read from the same FarmObjectInfo instance as
      // Required.
      Min = 0;
      Max = farmObjectInfo.City.MaxLength;
    }
  }
}
