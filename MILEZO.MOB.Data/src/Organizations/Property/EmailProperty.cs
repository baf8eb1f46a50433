/*
 * Exposes an organization's email as a string property bound to Organization.Email and adds an
 * address check on top of the base string validation. Validate stops at the first failure: a base
 * error is returned as is, and the email check runs only for fields that are both visible and
 * editable.
 */
using MILEZO.Shared.Core.Validator;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Error;
using MILEZO.Shared.Plugins.Main.Organization;
using MOB.Common.Error;

namespace MILEZO.MOB.Data.Organizations.Property
{
    public class EmailProperty : BaseTypeStringObjProperty<Organization>
    {
        public static readonly string METADATA_ID = "email";
        #region Overrides of BaseTypeStringObjProperty<Organization>

        protected override string InternalValue { get { return Obj.Email; } set { Obj.Email = value; } }

        #endregion

        public EmailProperty()
            : base()
        {
            var organizationObjectInfo = new OrganizationObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.OrganizationPropertyName_Email,
                ValueType = DataType.String,
                Required = organizationObjectInfo.Email.Required
            };

            Min = 0;
            Max = organizationObjectInfo.Email.MaxLength;
        }

        public override MobErrorInfo Validate()
        {
            var parentErrorInfo = base.Validate();
            if (parentErrorInfo != null)
            {
                return parentErrorInfo;
            }

            // Hidden or read-only fields skip the email check, so such a field keeps its stored
            // address even if the validator would reject it.
            if (Metadata.Visible && !Metadata.ReadOnly)
            {
                var emailValidator = new EmailValidator(true)
                {
                    Value = Value,
                    MaxLength = Max
                };
                var errorInfo = emailValidator.Validate();
                if (errorInfo != null)
                {
                    // The validator's error is converted to a MobErrorInfo before it is returned;
                    // a null result means the value passed.
                    return errorInfo.ToModel();
                }
            }
            return null;
        }
    }
}
