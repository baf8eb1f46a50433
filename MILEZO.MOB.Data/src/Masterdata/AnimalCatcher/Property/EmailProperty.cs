/*
 * Edits the Email field of an animal catcher and adds an email format check on top of the base
 * string validation. The required flag and maximum length come from AnimalCatcherObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Error;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Validator;
using MILEZO.Shared.Plugins.Main.AnimalCatcher;
using MOB.Common.Error;
using System;

namespace MILEZO.MOB.Data.Masterdata.AnimalCatcher.Property
{
    public class EmailProperty : BaseTypeStringObjProperty<AnimalCatcher>
    {
        public static readonly string METADATA_ID = "email";

        protected override string InternalValue
        {
            get { return Obj.Email; }
            set { Obj.Email = value; }
        }

        public EmailProperty()
        {
            var IAnimalCatcher = new AnimalCatcherObjectInfo();
            Metadata = new Data.Property.ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.AnimalCatcherPropertyName_Email,
                ValueType = Data.Property.DataType.String,
                Required = IAnimalCatcher.Email.Required
            };

            base.Min = 0;
            Max = IAnimalCatcher.Email.MaxLength;
        }

        /// <summary>
        /// Runs the base checks first and returns their error, so a base error is always reported
        /// before any format error. The email check runs only for a visible, editable property, so
        /// a hidden or read-only one passes once the base checks pass. A null result means the
        /// value is valid.
        /// </summary>
        public override MobErrorInfo Validate()
        {
            var err = base.Validate();
            if (err != null)
            {
                return err;
            }

            if (Metadata.Visible && !Metadata.ReadOnly)
            {
                // The validator gets the same maximum length as the property. Its error is
                // converted to a MobErrorInfo by ToModel.
                var validator = new EmailValidator(true)
                {
                    Value = this.Value,
                    MaxLength = Max,
                };

                var basErr = validator.Validate();
                if (basErr != null)
                {
                    return basErr.ToModel();
                }
            }

            return null;
        }
    }
}
