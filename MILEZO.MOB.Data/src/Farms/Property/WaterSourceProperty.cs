/*
 * Shows a farm's nullable WaterSource integer as a visible enum property. There are four labelled
 * choices: water tap, fresh-water tank, public supply and fountain.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Farm;

namespace MILEZO.MOB.Data.Farms.Property
{
  public class WaterSourceProperty : BaseTypeEnumObjProperty<Farm, WaterSource>
  {
    public static readonly string METADATA_ID = "watersource";

    protected override int? InternalValue
    {
      get { return Obj.WaterSource; }
      // WaterSource is nullable, so assigning null clears the stored choice instead of throwing.
      set { Obj.WaterSource = value; }
    }

    public WaterSourceProperty()
    {
      var farmObjectInfo = new FarmObjectInfo();

      Metadata = new ObjMetadata
      {
        Id = METADATA_ID,
        Name = METADATA_ID,
        DisplayName = PropertyStrings.FarmPropertyName_WaterSourceId,
        ValueType = DataType.Enum,
        Required = farmObjectInfo.WaterSource.Required
      };

      // The keys are the enum's integer values, the same numbers InternalValue stores. A stored
      // number not among these four has no display label here.
      Enums = new System.Collections.Generic.Dictionary<int, string>()
      {
        { (int)WaterSource.WaterTap, PropertyStrings.WaterSourcePropertyDisplay_WaterTap },
        { (int)WaterSource.FreshWaterTank, PropertyStrings.WaterSourcePropertyDisplay_FreshWaterTank },
        { (int)WaterSource.PublicSupply, PropertyStrings.WaterSourcePropertyDisplay_PublicSupply },
        { (int)WaterSource.FromTheFountain, PropertyStrings.WaterSourcePropertyDisplay_FromTheFountain }
      };

    }
  }
}
