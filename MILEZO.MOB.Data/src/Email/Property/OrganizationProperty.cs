/*
 * Property bound to the Organization field of an EmailData object, hidden from display. Validation
 * comes from EmailObjectInfo: its Organization entry gives the required flag and the upper length
 * limit. The lower limit is fixed at zero, so any length up to the model's maximum passes the
 * length rule.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Email;

namespace MILEZO.MOB.Data.Email.Property
{
    public class OrganizationProperty : BaseTypeStringObjProperty<EmailData>
    {
        public static readonly string METADATA_ID = "organization";

        protected override string InternalValue
        {
            get { return Obj.Organization; }
            set { Obj.Organization = value; }
        }

        public OrganizationProperty() 
        {
            var emailModel = new EmailObjectInfo();

            this.Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.EmailPropertyName_Organization,
                ValueType = DataType.String,
                Required = emailModel.Organization.Required,
                Visible = false
            };

            Min = 0;
            Max = emailModel.Organization.MaxLength;
        }
    }
}
