/*
 * Edits a supplier's Email string and adds an email check on top of the base validation. Required
 * and maximum length come from the shared SupplierObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Validator;
using MILEZO.Shared.Plugins.Main.Supplier;
using MILEZO.MOB.Error;
using MILEZO.Shared.Core.Metadata;
using MOB.Common.Error;

namespace MILEZO.MOB.Data.Masterdata.Suppliers.Property
{
    public class EmailProperty : BaseTypeStringObjProperty<Supplier>
    {
        public static readonly string METADATA_ID = "email";

        protected override string InternalValue
        {
            get { return Obj.Email; }
            set { Obj.Email = value; }
        }

        public EmailProperty()
        {
            var objInfo = new SupplierObjectInfo();
            
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.SupplierPropertyName_Email,
                ValueType = DataType.String,
                Required = objInfo.Email.Required
            };
            Min = 0;
            Max = objInfo.Email.MaxLength;
        }
        
        public override MobErrorInfo Validate()
        {
            // Base errors take precedence: the email check runs only when base validation has
            // passed.
            var superError = base.Validate();
            if (superError != null)
            {
                return superError;
            }

            // Hidden or read-only fields skip the email check; for example, a read-only field that
            // passed base validation returns null whatever its text.
            if (Metadata.Visible && !Metadata.ReadOnly)
            {
                // The validator gets the same Max the base uses, and its error is converted to the
                // app's error model before being returned.
                var errorInfo = new EmailValidator(true) {Value = Value, MaxLength = Max}.Validate();

                if (errorInfo != null)
                {
                    return errorInfo.ToModel();
                }
            }

            return null;
        }
    }
}
