/*
 * Shows a farm's nullable integer Priority as a hidden numeric property with no decimal places. It
 * is bounded by the Min and Max from FarmObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Farm;

namespace MILEZO.MOB.Data.Farms.Property
{
    public class PriorityProperty : BaseTypeNumericObjProperty<Farm>
  {
    public static readonly string METADATA_ID = "priority";

    protected override decimal? InternalValue
    {
      get
      {
                int? v = Obj.Priority;
                // Null stays null, and any other int widens to decimal; for example, 3 reads as
                // 3m.
                return v == null ? (decimal?)null : v.GetValueOrDefault();
      }
      // The cast to int truncates toward zero, so 2.9m stores 2. A value outside the int range
      // throws OverflowException.
      set { Obj.Priority = value == null ? (int?)null : (int)value.GetValueOrDefault(); }
    }

    public PriorityProperty()
    {
      var farmObjectInfo = new FarmObjectInfo();

      Metadata = new ObjMetadata
      {
        Id = METADATA_ID,
        Name = METADATA_ID,
        DisplayName = PropertyStrings.FarmPropertyName_Priority,
        Precision = 0,
        ValueType = DataType.Numeric,
        Visible = false,
                Required = farmObjectInfo.Priority.Required
      };
      Min = farmObjectInfo.Priority.Min;
      Max = farmObjectInfo.Priority.Max;
    }
  }
}
