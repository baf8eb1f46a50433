/*
 * Exposes an oil supplier's Email field as a string property and adds an e-mail format check on
 * top of the base string validation.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Validator;
using MILEZO.Shared.Plugins.Main.OilSupplier;
using MILEZO.MOB.Error;
using MOB.Common.Error;

namespace MILEZO.MOB.Data.Masterdata.OilSuppliers.Property
{
    public class EmailProperty : BaseTypeStringObjProperty<OilSupplier>
    {
        public static readonly string METADATA_ID = "email";
        

        protected override string InternalValue
        {
            get
            {
                return Obj.Email;
            }

            set
            {
                Obj.Email = value;
            }
        }

        public EmailProperty()
        {
            OilSupplierObjectInfo objectInfo = new OilSupplierObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.OilSupplierPropertyName_Email,
                ValueType = DataType.String,
                Required = objectInfo.Email.Required,
            };

            Min = 0;
            Max = objectInfo.Email.MaxLength;
        }

        /// <summary>
        /// Validation runs in two stages and stops at the first error: the base checks come first,
        /// then the e-mail validator. A null return means the value passed both.
        /// </summary>
        public override MobErrorInfo Validate()
        {
            MobErrorInfo error = base.Validate();

            if (error != null)
            {
                return error;
            }

            // The format check runs only when the field is both visible and editable; a hidden or
            // read-only email passes once the base checks pass.
            if (Metadata.Visible && !Metadata.ReadOnly)
            {
                
                EmailValidator validator = new EmailValidator(true);
                validator.Value = Value;
                // The validator gets the same maximum length as the property, so both stages
                // enforce one limit.
                validator.MaxLength = Max;
                var errorInfo = validator.Validate();

                if (errorInfo != null)
                {
                    // The validator's error is converted to the MobErrorInfo model before it is
                    // returned.
                    return errorInfo.ToModel();
                }
            }

            return null;
        }
    }
}
