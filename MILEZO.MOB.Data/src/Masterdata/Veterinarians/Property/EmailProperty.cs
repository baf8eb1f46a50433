/*
 * Email string property for a veterinarian. It uses the same metadata pattern as the other text
 * fields, and adds an EmailValidator pass on top of the base validation.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Error;
using MILEZO.Shared.Core.Validator;
using System;

namespace MILEZO.MOB.Data.Masterdata.Veterinarians.Property
{
    public class EmailProperty : BaseTypeStringObjProperty<Veterinarian>
    {
        public static readonly string METADATA_ID = "email";

        protected override string InternalValue { get => Obj.Email; set => Obj.Email = value; }

        public EmailProperty()
        {
            var info = new Shared.Plugins.Main.Veterinarian.VeterinarianObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.PropertyStrings.VeterinarianPropertyName_Email,
                ValueType = DataType.String,
                Required = info.Email.Required,
            };
            Min = 0;
            Max = info.Email.MaxLength;
        }

        public override global::MOB.Common.Error.MobErrorInfo Validate()
        {
            // Base validation runs first, and any error it reports is returned unchanged. The
            // EmailValidator therefore only sees values that already passed the base checks.
            var baseResult = base.Validate();
            if (baseResult != null)
            {
                return baseResult;
            }

            // Hidden or read-only fields skip the extra check. The validator receives the current
            // Value and the same Max used for the length limit.
            if (Metadata.Visible && !Metadata.ReadOnly)
            {
                var result = new EmailValidator(true)
                {
                    Value = Value,
                    MaxLength = Max,
                }.Validate();
                if (result != null)
                {
                    // The validator's result is converted to the app's error model. A null result
                    // from either step means the value is accepted.
                    return result.ToModel();
                }
            }

            return null;
        }
    }
}
