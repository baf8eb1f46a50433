/*
 * Shows a log entry's string Id as a hidden Guid property.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Farms.Logs.Property
{
  public class IdProperty : BaseTypeGuidObjProperty<FarmFullLog>
  {
    public static readonly string METADATA_ID = "id";

    protected override Guid? InternalValue
    {
      // Guid.Parse throws when Id is null or not a valid Guid string.
      get { return Guid.Parse(Obj.Id); }
      // Assigning null stores Guid.Empty's text, so this setter never leaves Id null.
      set { Obj.Id = (value.HasValue ? value.Value : Guid.Empty).ToString(); }
    }

    public IdProperty()
    {
      Metadata = new ObjMetadata
      {
        Id = METADATA_ID,
        Name = METADATA_ID,
        DisplayName = DataStrings.PropertyName_Id,
        ValueType = DataType.Guid,
        Visible = false
      };
    }
  }
}
