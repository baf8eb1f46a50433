/*
 * String property for a component's name; its required flag and maximum length come from the
 * shared ComponentObjectInfo definition.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Component;

namespace MILEZO.MOB.Data.Masterdata.Components.Property
{
    public class NameProperty : BaseTypeStringObjProperty<Component>
    {
        public static readonly string METADATA_ID = "name";

        #region Properties
        /// <summary>
        /// Reads and writes Obj.Name directly, so Obj must be set before use.
        /// </summary>
        protected override string InternalValue
        {
            get
            {
                return Obj.Name;
            }

            set
            {
                Obj.Name = value;
            }
        }
        #endregion

        public NameProperty()
        {
            var objInfo = new ComponentObjectInfo();
            this.Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                Required = objInfo.Name.Required,
                DisplayName = MasterDataPropertyStrings.ComponentPropertyName_Name,
                ValueType = DataType.String
            };

            // Min is fixed at 0 and Max follows objInfo.Name.MaxLength, so changing the limit
            // there changes it here without touching this class.
            this.Min = 0;
            this.Max = objInfo.Name.MaxLength;
        }

    }
}
