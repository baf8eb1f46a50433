/*
 * Property bound to the FirstName field of an EmailData object, hidden from display. Its required
 * flag and maximum length come from a new EmailObjectInfo, so changing that model changes the
 * validation here. The minimum length of zero allows an empty value by length.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Email;

namespace MILEZO.MOB.Data.Email.Property
{
    public class FirstNameProperty : BaseTypeStringObjProperty<EmailData>
    {
        public static readonly string METADATA_ID = "firstname";

        protected override string InternalValue
        {
            get { return Obj.FirstName; }
            set { Obj.FirstName = value; }
        }

        public FirstNameProperty() 
        {
            var emailModel = new EmailObjectInfo();

            this.Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.EmailPropertyName_FirstName,
                ValueType = DataType.String,
                Required = emailModel.FirstName.Required,
                Visible = false
            };

            Min = 0;
            Max = emailModel.FirstName.MaxLength;
        }
    }
}
