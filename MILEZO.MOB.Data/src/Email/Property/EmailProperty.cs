/*
 * Property bound to the Email field of an EmailData object. It reads and writes that field through
 * InternalValue and is hidden from display. Whether it is required and its maximum length come
 * from a fresh EmailObjectInfo, and any length from zero up to that limit is allowed.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Email;

namespace MILEZO.MOB.Data.Email.Property
{
    public class EmailProperty : BaseTypeStringObjProperty<EmailData>
    {
        public static readonly string METADATA_ID = "email";

        protected override string InternalValue
        {
            get { return Obj.Email; }
            set { Obj.Email = value; }
        }

        public EmailProperty() 
        {
            var emailModel = new EmailObjectInfo();

            this.Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.EmailPropertyName_Email,
                ValueType = DataType.String,
                Required = emailModel.Email.Required,
                Visible = false
            };

            Min = 0;
            Max = emailModel.Email.MaxLength;
        }
    }
}
