/*
 * Binds a model's string Id to a hidden string property with the metadata id "id".
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Property.Common
{
    public static class IdProperty
    {
        public static readonly string METADATA_ID = "id";
    }

    public class IdProperty<TObj> : BaseTypeStringObjProperty<TObj> where TObj : class, IModel
    {
        protected override string InternalValue
        {
            get
            {
                // Obj is dereferenced directly; the base Value accessors check Obj before reaching
                // this.
                return Obj.Id;
            }
            set
            {
                Obj.Id = value;
            }
        }

        public IdProperty()
        {
            // ValueType marks the data as a Guid even though it is stored and validated as a
            // string.
            Metadata = new ObjMetadata()
            {
                Id = IdProperty.METADATA_ID,
                Name = IdProperty.METADATA_ID,
                DisplayName = DataStrings.PropertyName_Id,
                ValueType = DataType.Guid,
                Visible = false
            };
        }
    }
}
