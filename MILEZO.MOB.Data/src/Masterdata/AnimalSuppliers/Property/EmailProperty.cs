/*
 * Exposes a supplier's Email as a string property whose limits come from AnimalSupplierObjectInfo.
 * Validation first runs the base string checks, then an EmailValidator when the field is visible
 * and editable.
 */
using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Core.Validator;
using MILEZO.MOB.Error;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main;
using MILEZO.Shared.Plugins.Main.AnimalSupplier;

namespace MILEZO.MOB.Data.Masterdata.AnimalSuppliers.Property
{   
    /// <summary>
	/// Email property
	/// </summary>
    public class EmailProperty : BaseTypeStringObjProperty<AnimalSupplier>
    {
		#region Variables
		public static readonly string METADATA_ID = "email";
		#endregion

		#region Getter / Setter

		protected override string InternalValue
		{
			get { return Obj.Email; }
			set { Obj.Email = value; }
		}
		#endregion

		public EmailProperty()
		{
			var meta = new AnimalSupplierObjectInfo();

			Metadata = new ObjMetadata()
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = PropertyStrings.BirdSupplierPropertyName_Email,
				ValueType = DataType.String,
				Required = meta.Email.Required,
			};
			 
			Min = 0;
			Max = meta.Email.MaxLength;
		}

        /// <summary>
        /// A non-null result from the base check is returned at once, so the email format is only
        /// checked on values that pass the basic checks. Null means valid.
        /// </summary>
        public override global::MOB.Common.Error.MobErrorInfo Validate()
        {
            var mobInfo = base.Validate();

            if (mobInfo != null)
                return mobInfo;

            // Hidden or read-only email fields skip the format check entirely.
            if (Metadata.Visible && !Metadata.ReadOnly)
            {
               // The validator receives the same maximum length as the property, so both checks
               // agree on the limit.
               var validator = new EmailValidator(true)
               {
                    Value = Value,
                    MaxLength = Max
                };
                
                var error = validator.Validate();

                // The validator's error is turned into a MobErrorInfo so it can be returned from
                // Validate.
                if (error != null)
                    return error.ToModel();
            }

            return null;
        }
    }
}
