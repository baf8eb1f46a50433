/*
 * Property bound to the SupportType field of an EmailData object, stored as a nullable integer and
 * shown as an enum. The required flag comes from EmailObjectInfo. Unlike the text properties, the
 * metadata does not set Visible.
 */
using System;
using System.Collections.Generic;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Email;

namespace MILEZO.MOB.Data.Email.Property
{
    public class SupportTypeProperty : BaseTypeEnumObjProperty<EmailData, SupportType>
    {
        public static readonly string METADATA_ID = "supporttype";

        protected override int? InternalValue
        {
            get { return Obj.SupportType; }
            set { Obj.SupportType = value; }
        }

        public SupportTypeProperty() 
        {
            var emailModel = new EmailObjectInfo();

            this.Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                Required = emailModel.SupportType.Required,
                DisplayName = PropertyStrings.EmailPropertyName_SupportType,
                ValueType = DataType.Enum
            };
            
            // Maps stored integers to display strings: 0 is account, 1 bug, 2 technical and 3
            // other. A stored value outside 0 to 3, or null, has no entry in this map.
            Enums = new Dictionary<int, string>()
            {
                { 0, PropertyStrings.EmailPropertyDisplay_Account },
                { 1, PropertyStrings.EmailPropertyDisplay_Bug },
                { 2, PropertyStrings.EmailPropertyDisplay_Technical },
                { 3, PropertyStrings.EmailPropertyDisplay_Other }
            };
        }
    }
}
