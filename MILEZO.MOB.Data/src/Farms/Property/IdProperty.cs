/*
 * Shows a farm's string Id as a hidden Guid property.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Farms.Property
{
  public class IdProperty : BaseTypeGuidObjProperty<Farm>
  {
    public static readonly string METADATA_ID = "id";

    protected override Guid? InternalValue
    {
      // Guid.Parse throws on a null or malformed Id.
      get { return Guid.Parse(Obj.Id); }
      // A null value is stored as Guid.Empty's text, so this setter never leaves Id null.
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
