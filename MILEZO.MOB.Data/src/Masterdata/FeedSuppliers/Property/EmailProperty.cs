/*
 * String property for a feed supplier's email, adding a format check on top of the base string
 * validation.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Error;
using MOB.Common.Error;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property
{
    public class EmailProperty : BaseTypeStringObjProperty<FeedSupplier>
    {
        public static readonly string METADATA_ID = "email";

        protected override string InternalValue
        {
            get { return Obj.Email; }
            set { Obj.Email = value; }
        }

        #region Constractor

        public EmailProperty()
        {
            var objInfo = new FeedSupplierObjectInfoExtensions();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                Required = objInfo.Email.Required,
                DisplayName = MasterDataPropertyStrings.FeedSupplierPropertyName_Email,
                ValueType = DataType.String
            };
            Min = 0;
            Max = objInfo.Email.MaxLength;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Runs the base checks first and returns their error unchanged; only when the field is
        /// both visible and editable is the value passed to the shared email validator, with the
        /// same maximum length, and its error converted with ToModel. A hidden or read-only email
        /// therefore skips the format check; a null result means valid.
        /// </summary>
        public override MobErrorInfo Validate()
        {
            var err = base.Validate();
            if (err != null) return err;

            if (Metadata.Visible && !Metadata.ReadOnly)
            {
                var validator = new Shared.Core.Validator.EmailValidator(true)
                {
                    Value = Value,
                    MaxLength = Max
                };
                var validErr = validator.Validate();
                if (validErr != null)
                    return validErr.ToModel();
            }

            return null;
        }

        #endregion
    }
}
