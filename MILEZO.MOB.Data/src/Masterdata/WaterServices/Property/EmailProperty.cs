/*
 * Exposes a water service's Email as a string property and adds a format check on top of the base
 * string checks. Validate first returns any error from the base. Only for a visible, editable
 * field does it then run an EmailValidator on the current value with the configured maximum
 * length, converting any error into the app's error model.
 */
using MOB.Common.Error;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Error;
using MILEZO.Shared.Core.Validator;
using MILEZO.Shared.Plugins.Main.WaterService;

namespace MILEZO.MOB.Data.Masterdata.WaterServices.Property
{
    public class EmailProperty : BaseTypeStringObjProperty<WaterService>
    {
        public static readonly string METADATA_ID = "email";

        protected override string InternalValue
        {
            get => Obj.Email;
            set => Obj.Email = value;
        }

        public EmailProperty()
        {
            WaterServiceObjectInfo objInfo = new WaterServiceObjectInfo();
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.WaterServicePropertyName_Email,
                ValueType = DataType.String,
                Required = objInfo.Email.Required,

            };
            Min = 0;
            // Max is later handed to the EmailValidator as well, so both checks use the same limit
            // from the object info.
            Max = objInfo.Email.MaxLength;
        }

        public override MobErrorInfo Validate()
        {
            var mobError = base.Validate();
            if (mobError != null)
            {
                return mobError;
            }

            // A hidden or read-only email skips the format check, so a malformed stored value that
            // is only displayed produces no error.
            if (Metadata.Visible && !Metadata.ReadOnly)
            {
                EmailValidator validator = new EmailValidator(true)
                {
                    Value = Value,
                    MaxLength = Max,
                };
                var error = validator.Validate();
                if (error != null)
                {
                    return error.ToModel();
                }
            }

            // A null result means the value passed both the base and the format checks.
            return null;
        }
    }
}
