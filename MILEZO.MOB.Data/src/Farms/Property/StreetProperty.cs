/*
 * Binds a farm's Street as a string property. Its required flag and maximum length come from
 * FarmObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Farm;

namespace MILEZO.MOB.Data.Farms.Property
{
  public class StreetProperty : BaseTypeStringObjProperty<Farm>
  {
    public static readonly string METADATA_ID = "street";

    protected override string InternalValue
    {
      get { return Obj.Street; }
      set { Obj.Street = value; }
    }

    public StreetProperty()
    {
      var farmObjectInfo = new FarmObjectInfo();

      Metadata = new ObjMetadata
      {
        Id = METADATA_ID,
        Name = METADATA_ID,
        DisplayName = PropertyStrings.FarmPropertyName_Street,
        ValueType = DataType.String,
        Required = farmObjectInfo.Street.Required
      };
      // A Min of 0 allows an empty street. Max is the Street MaxLength from the same rule
      // instance.
      Min = 0;
      Max = farmObjectInfo.Street.MaxLength;
    }
  }
}
