/*
 * Enum property for a component's category. The value is stored as a nullable int on the model and
 * offered as Feed or Additive.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Component;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Masterdata.Components.Property
{
    public class CategoryProperty : BaseTypeEnumObjProperty<Component, Shared.Plugins.Main.Component.Category>
    {
        public static readonly string METADATA_ID = "category";

        #region Properties
        protected override int? InternalValue
        {
            get
            {
                return Obj.Category;
            }

            set
            {
                Obj.Category = value;
            }
        }
        #endregion

        public CategoryProperty()
        {
            var objInfo = new ComponentObjectInfo();
            // Required comes from the shared ComponentObjectInfo, so whether a category must be
            // chosen is decided there.
            this.Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                Required = objInfo.Category.Required,
                DisplayName = MasterDataPropertyStrings.ComponentPropertyName_Category,
                ValueType = DataType.Enum
            };

            // Only Feed and Additive are listed. The keys are the enum's int values, which match
            // what the setter stores in Obj.Category. If two members had the same value, this
            // initializer would throw.
            this.Enums = new Dictionary<int, string>
            {
                { (int)Shared.Plugins.Main.Component.Category.Feed, MasterDataPropertyStrings.ComponentPropertyDisplay_Feed },
                { (int)Shared.Plugins.Main.Component.Category.Additive, MasterDataPropertyStrings.ComponentPropertyDisplay_Additive }
            };
        }

    }
}
