/*
 * Property bound to the Phone field of an EmailData object and read and written through
 * InternalValue. It is hidden from display and treated as plain text rather than a number. Its
 * required flag and maximum length come from EmailObjectInfo, and its minimum length is zero.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Email;

namespace MILEZO.MOB.Data.Email.Property
{
    public class PhoneProperty : BaseTypeStringObjProperty<EmailData>
    {
        public static readonly string METADATA_ID = "phone";

        protected override string InternalValue
        {
            get { return Obj.Phone; }
            set { Obj.Phone = value; }
        }

        public PhoneProperty() 
        {
            var emailModel = new EmailObjectInfo();

            this.Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.EmailPropertyName_Phone,
                ValueType = DataType.String,
                Required = emailModel.Phone.Required,
                Visible = false
            };

            Min = 0;
            Max = emailModel.Phone.MaxLength;
        }
    }
}
