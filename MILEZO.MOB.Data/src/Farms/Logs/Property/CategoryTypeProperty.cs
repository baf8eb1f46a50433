/*
 * Shows a log entry's integer CategoryType as an enum property with three labelled choices: farm,
 * location and silo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Farm;

namespace MILEZO.MOB.Data.Farms.Logs.Property
{
  public class CategoryTypeProperty : BaseTypeEnumObjProperty<FarmFullLog, ActivityCategoryType>
  {
    public static readonly string METADATA_ID = "categorytype";

    protected override int? InternalValue
    {
      get { return Obj.CategoryType; }
      // CategoryType is a plain int, so assigning null makes value.Value throw
      // InvalidOperationException.
      set { Obj.CategoryType = value.Value; }
    }

    public CategoryTypeProperty()
    {
      // DisplayName is set to an empty string, so this property carries no label text of its own.
      Metadata = new ObjMetadata
      {
        Id = METADATA_ID,
        Name = METADATA_ID,
        DisplayName = string.Empty,
        ValueType = DataType.Enum
      };

      // The keys are the enum's integer values, the same numbers InternalValue stores. A stored
      // number outside these three has no label here.
      Enums = new System.Collections.Generic.Dictionary<int, string>()
      {
        { (int)ActivityCategoryType.Farm, ActivityLogMngtPropertyStrings.CategoryTypePropertyName_Farm },
        { (int)ActivityCategoryType.Location, ActivityLogMngtPropertyStrings.CategoryTypePropertyName_Location },
        { (int)ActivityCategoryType.Silo, ActivityLogMngtPropertyStrings.CategoryTypePropertyName_Silo }
      };
    }
  }
}
