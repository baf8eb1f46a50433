/*
 * Builds a local PowerService from a server response. ParseCommonApiModel fills the shared fields
 * first, then the id, farm and record fields are copied.
 */
using MILEZO.MOB.Api.Masterdata.PowerServices;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.PowerServices
{
	public static class PowerServiceResponseDataExtensions
	{
		public static PowerService ToModel(this PowerServiceResponseData responseData)
		{
			var model = new PowerService();

			DataParsingHelper.ParseCommonApiModel(model, responseData);

			// These assignments run after ParseCommonApiModel, so they take precedence over any
			// field it also sets. The ids are turned into strings.
			model.Id = responseData.Id.ToString();
			model.FarmId = responseData.FarmId.ToString();
			model.Name = responseData.Name;
			model.Street = responseData.Street;
			model.PostalCode = responseData.PostalCode;
			model.City = responseData.City;
			model.Region = responseData.Region;
			model.Country = responseData.Country;
			model.ContactPerson = responseData.ContactPerson;
			model.Phone = responseData.Phone;
			model.Email = responseData.Email;
			model.Fax = responseData.Fax;

			return model;
		}
	}
}
