/*
 * Exposes a gas service's creation time, stored as ticks, as a date-time property converted with
 * the farm time-zone helper.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.GasServices.Property
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<GasService>
    {
      public static readonly string METADATA_ID = "createdtime";

      protected override long? InternalTicksValue
      {
        get { return Obj.CreatedTime; }
        set { Obj.CreatedTime = value; }
      }

      public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
      {
        // ReadOnly together with Visible false keeps it out of editing and out of the default
        // display, while its value stays readable.
        Metadata =
          new ObjMetadata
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
