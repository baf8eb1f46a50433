/*
 * Shows a farm's ModifiedTime ticks as a hidden, read-only date-time property labelled as the
 * last-updated time. It is built on the farm time-zone helper.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Farms.Property
{
  /// <summary>
  /// This reads DateTime from ticks
  /// </summary>
  public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<Farm>
  {
     public static readonly string METADATA_ID = "modifiedtime";

    protected override long? InternalTicksValue
    {
      get { return Obj.ModifiedTime; }
      set { Obj.ModifiedTime = value; }
    }

    public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
    {
      // Metadata is replaced with a new object, so nothing the base constructor put in it is kept.
      Metadata = new ObjMetadata
      {
        Id = METADATA_ID,
        Name = METADATA_ID,
        DisplayName = DataStrings.PropertyName_LastUpdated,
        ValueType = DataType.DateTime,
        ReadOnly = true,
        Visible = false
      };
    }

    /// <summary>
    /// The display text comes from the base ShowTimeIfToday helper rather than the default
    /// GetDisplay output.
    /// </summary>
    public override string GetDisplay()
    {
      return ShowTimeIfToday();
    }

  }
}
