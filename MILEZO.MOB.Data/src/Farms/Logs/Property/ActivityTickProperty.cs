/*
 * Shows a log entry's ActivityTick as a date-time property. It reads and writes the raw tick
 * value, and the base class is built with the farm time-zone helper.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.Farms.Logs.Property
{
  public class ActivityTickProperty : BaseTypeDateTimeObjProperty<FarmFullLog>
  {
    public static readonly string METADATA_ID = "activitytick";

    protected override long? InternalTicksValue
    {
      get { return Obj.ActivityTick; }
      set { Obj.ActivityTick = value; }
    }

    public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
    {

      // Name reuses the metadata id, so both hold "activitytick".
      Metadata = new ObjMetadata
      {
        Id = METADATA_ID,
        Name = METADATA_ID,
        DisplayName = DataStrings.PropertyName_ActivityTick,
        ValueType = DataType.DateTime
      };
    }
  }
}
