/*
 * Exposes a gas service's email as a string property that adds an email format check to the base
 * checks.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Error;
using MILEZO.Shared.Core.Validator;
using MILEZO.Shared.Plugins.Main.GasService;
using MOB.Common.Error;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Masterdata.GasServices.Property
{
    public class EmailProperty : BaseTypeStringObjProperty<GasService>
    {
        public static readonly string METADATA_ID = "email";

        protected override string InternalValue
        {
            get { return Obj.Email; }
            set { Obj.Email = value; }
        }

        public EmailProperty()
        {
          var objInfo = new GasServiceObjectInfo();

          Metadata = new ObjMetadata
          {
            Id = METADATA_ID,
            Name = METADATA_ID,
            DisplayName = MasterDataPropertyStrings.GasServicePropertyName_Email,

            ValueType = DataType.String,
            Required = objInfo.Email.Required
          };
          Min = 0;
          Max = objInfo.Email.MaxLength;
        }

        /// <summary>
        /// Runs the base checks first and returns their error if one is found. Only a field that is
        /// visible and not read-only then goes through the email validator, with the same maximum
        /// length, and a failure is converted into the app's error model. Returns null when every
        /// check passes.
        /// </summary>
        public override MobErrorInfo Validate()
        {
          var preValidationError = base.Validate();
          if (preValidationError != null)
            return preValidationError;

          // A hidden or read-only email skips the format check, so a stored value is not rejected
          // when it cannot be edited.
          if (Metadata.Visible && !Metadata.ReadOnly)
          {
            var error = new EmailValidator(true)
            {
              Value = Value,
              MaxLength = Max
            }.Validate();
            if (error != null)
              return error.ToModel();
          }

          return null;
        }
    }
}
