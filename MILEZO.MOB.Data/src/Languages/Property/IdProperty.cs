/*
 * Exposes a Language's Id as a string property under the metadata id "id". Reads and writes go
 * through InternalValue to the bound Language, and the display name comes from the shared data
 * strings.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Languages.Property
{
    public class IdProperty : BaseTypeStringObjProperty<Language>
    {
        public static readonly string METADATA_ID = @"id";
        protected override string InternalValue { get => Obj.Id; set => Obj.Id = value; }

        public IdProperty()
        {
            Metadata = new ObjMetadata()
                       {
                           Id          = METADATA_ID,
                           Name        = METADATA_ID,
                           DisplayName = DataStrings.PropertyName_Id,
                           ValueType   = DataType.String
                       };
        }
    }
}
