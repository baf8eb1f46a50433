/*
 * Exposes an internet service's Email field as a string property with a localized label, taking
 * its required flag and length limit from InternetServiceObjectInfo. Validate adds an email check
 * with EmailValidator on top of the inherited string checks.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Error;
using MILEZO.Shared.Core.Validator;
using MILEZO.Shared.Plugins.Main.InternetService;
using MOB.Common.Error;

namespace MILEZO.MOB.Data.Masterdata.InternetServices.Property
{
    public class EmailProperty : BaseTypeStringObjProperty<InternetService>
    {
        public static readonly string METADATA_ID = "email";

        #region Property overrides
        protected override string InternalValue
        {
            get => Obj.Email;
            set => Obj.Email = value;
        }
        #endregion Property overrides

        public EmailProperty() : base()
        {
            var internetServiceObjInfo = new InternetServiceObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.InternetServicePropertyName_Email,
                ValueType = DataType.String,
                Required = internetServiceObjInfo.Email.Required
            };
            Min = 0;
            // The same Max is handed to EmailValidator in Validate, so both checks use one limit.
            Max = internetServiceObjInfo.Email.MaxLength;
        }

        public override MobErrorInfo Validate()
        {
            // Validation check from parent class.
            MobErrorInfo baseValidationError = base.Validate();
            // A base error is returned at once, so at most one error is reported and the email
            // format is skipped in that case.
            if (baseValidationError != null)
            {
                return baseValidationError;
            }

            // The email check runs only for visible, editable properties; a hidden or read-only
            // email is accepted once the base checks pass.
            if (Metadata.Visible && !Metadata.ReadOnly)
            {
                // Custom validator
                var validator = new EmailValidator(true)
                {
                    Value = Value,
                    MaxLength = Max
                };
                // Any error the validator returns is converted into a MobErrorInfo through
                // ToModel.
                var validationError = validator.Validate();
                if (validationError != null)
                {
                    return validationError.ToModel();
                }
            }
            // Null means the value passed every check.
            return null;
        }

    }
}
