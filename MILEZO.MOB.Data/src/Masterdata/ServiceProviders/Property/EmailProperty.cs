/*
 * Binds ServiceProvider.Email to a string property with email-format checking on top of the base
 * string validation. Its required flag and maximum length come from ServiceProviderObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Error;
using MILEZO.Shared.Core.Validator;
using MILEZO.Shared.Plugins.Main.ServiceProvider;
using MOB.Common.Error;

namespace MILEZO.MOB.Data.Masterdata.ServiceProviders.Property
{
    public class EmailProperty : BaseTypeStringObjProperty<ServiceProvider>
	{
		public static readonly string METADATA_ID = "email";

		protected override string InternalValue
		{
			get { return Obj.Email; }
			set { Obj.Email = value; }
		}

		public EmailProperty()
		{
			var objInfo = new ServiceProviderObjectInfo();
			Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = MasterDataPropertyStrings.ServiceProviderPropertyName_Email,
				ValueType = DataType.String,
				Required = objInfo.Email.Required
			};

			Min = 0;
			Max = objInfo.Email.MaxLength;
		}

		/// <summary>
		/// The base check runs first and its error wins. The EmailValidator runs only when the
		/// field is visible and not read-only, so hidden or locked emails skip the format check.
		/// Returns null when valid.
		/// </summary>
		public override MobErrorInfo Validate()
		{
			MobErrorInfo validationResult = base.Validate();
			if (validationResult != null)
			{
				return validationResult;
			}

			if (Metadata.Visible && !Metadata.ReadOnly)
			{
				var validator = new EmailValidator(true)
				{
					Value = Value,
					MaxLength = Max,
				};

				var serverResult = validator.Validate();
				if (serverResult != null)
				{
					// The validator's result is turned into a MobErrorInfo with ToModel.
					return serverResult.ToModel();
				}
			}

			return null;
		}
	}
}
