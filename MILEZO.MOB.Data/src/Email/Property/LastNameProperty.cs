/*
 * Property bound to the LastName field of an EmailData object, hidden from display. Whether it is
 * required and its maximum length come from a new EmailObjectInfo instance. The minimum length of
 * zero means only the Required flag, not the length rule, can reject an empty value.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Email;

namespace MILEZO.MOB.Data.Email.Property
{
    public class LastNameProperty : BaseTypeStringObjProperty<EmailData>
    {
        public static readonly string METADATA_ID = "lastname";

        protected override string InternalValue
        {
            get { return Obj.LastName; }
            set { Obj.LastName = value; }
        }

        public LastNameProperty() 
        {
            var emailModel = new EmailObjectInfo();

            this.Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.EmailPropertyName_LastName,
                ValueType = DataType.String,
                Required = emailModel.LastName.Required,
                Visible = false
            };

            Min = 0;
            Max = emailModel.LastName.MaxLength;
        }
    }
}
