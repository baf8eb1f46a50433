/*
 * String property for a component's product number; its required flag and maximum length come from
 * ComponentObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Component;

namespace MILEZO.MOB.Data.Masterdata.Components.Property
{
    public class ProductNumberProperty : BaseTypeStringObjProperty<Component>
    {
        public static readonly string METADATA_ID = "productnumber";

        #region Properties
        protected override string InternalValue
        {
            get
            {
                // Reads and writes Obj.ProductNumber directly, so Obj must be set first; a null
                // value passes through unchanged.
                return Obj.ProductNumber;
            }

            set
            {
                Obj.ProductNumber = value;
            }
        }
        #endregion

        public ProductNumberProperty()
        {
            var objInfo = new ComponentObjectInfo();
            this.Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                Required = objInfo.ProductNumber.Required,
                DisplayName = MasterDataPropertyStrings.ComponentPropertyName_ProductNumber,
                ValueType = DataType.String
            };

            // Min is 0 and Max is objInfo.ProductNumber.MaxLength, so the length limit is defined
            // in the shared object info rather than in this class.
            this.Min = 0;
            this.Max = objInfo.ProductNumber.MaxLength;
        }

    }
}
