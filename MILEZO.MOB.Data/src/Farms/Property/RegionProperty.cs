/*
 * Binds a farm's Region as a string property. Its required flag and maximum length come from
 * FarmObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Farm;

namespace MILEZO.MOB.Data.Farms.Property
{
  public class RegionProperty : BaseTypeStringObjProperty<Farm>
  {
    public static readonly string METADATA_ID = "region";

    protected override string InternalValue
    {
      get { return Obj.Region; }
      set { Obj.Region = value; }
    }

    public RegionProperty()
    {
      var farmObjectInfo = new FarmObjectInfo();

      Metadata = new ObjMetadata
      {
        Id = METADATA_ID,
        Name = METADATA_ID,
        DisplayName = PropertyStrings.FarmPropertyName_Region,
        ValueType = DataType.String,
        Required = farmObjectInfo.Region.Required
      };

      // A Min of 0 allows an empty region. Max is the Region MaxLength from the same rule
      // instance.
      Min = 0;
      Max = farmObjectInfo.Region.MaxLength;
    }
  }
}
