/*
 * Shows a farm's CreatedTime ticks as a hidden, read-only date-time property, built on the farm
 * time-zone helper.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Farms.Property
{
  public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<Farm>
  {
    public static readonly string METADATA_ID = "createdtime";

    protected override long? InternalTicksValue
    {
      get { return Obj.CreatedTime; }
      set { Obj.CreatedTime = value; }
    }

    public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
    {
      
      // Metadata is replaced with a new object here, so any metadata the base constructor created
      // is discarded.
      Metadata = new ObjMetadata
      {
        Id = METADATA_ID,
        Name = METADATA_ID,
        DisplayName = DataStrings.PropertyName_Created,
        ValueType = DataType.DateTime,
        ReadOnly = true,
        Visible = false
      };
    }
  }
}
