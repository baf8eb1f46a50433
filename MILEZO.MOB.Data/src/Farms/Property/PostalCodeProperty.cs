/*
 * Binds a farm's PostalCode as a string property. Its required flag and maximum length come from
 * the shared rules in FarmObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Farm;

namespace MILEZO.MOB.Data.Farms.Property
{
  public class PostalCodeProperty : BaseTypeStringObjProperty<Farm>
  {
    public static readonly string METADATA_ID = "postalcode";

    protected override string InternalValue
    {
      get { return Obj.PostalCode; }
      set { Obj.PostalCode = value; }
    }

    public PostalCodeProperty()
    {
      var farmObjectInfo = new FarmObjectInfo();

      Metadata = new ObjMetadata
      {
        Id = METADATA_ID,
        Name = METADATA_ID,
        DisplayName = PropertyStrings.FarmPropertyName_PostalCode,
        ValueType = DataType.String,
        Required = farmObjectInfo.PostalCode.Required
      };
      // A Min of 0 allows an empty postal code. Max uses the PostalCode MaxLength from the same
      // FarmObjectInfo instance.
      Min = 0;
      Max = farmObjectInfo.PostalCode.MaxLength;
    }
  }
}
