/*
 * Exposes a gas service's last-modified time, stored as ticks, as a hidden, read-only date-time
 * property.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.GasServices.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<GasService>
    {
      public static readonly string METADATA_ID = "modifiedtime";

      protected override long? InternalTicksValue
      {
        get { return Obj.ModifiedTime; }
        set { Obj.ModifiedTime = value; }
      }

      public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
      {
        Metadata =
          new ObjMetadata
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
      /// Only the display text is overridden here. It comes from the base ShowTimeIfToday helper,
      /// while the stored ticks and the metadata are handled the same way as for the created time.
      /// </summary>
      public override string GetDisplay()
      {
        return ShowTimeIfToday();
      }
    }
}
