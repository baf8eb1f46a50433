/*
 * Converts between the API's animal supplier transfer objects and the local AnimalSupplier model.
 * ToModel fills the common fields through DataParsingHelper, then turns the GUID ids into strings
 * and copies the text fields. ToApiModel goes the other way and also carries the created and
 * modified ticks as Ctime and Mtime.
 */
using System;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.AnimalSuppliers
{
	public static class AnimalSupplierResponseDataExtensions
    {
		public static AnimalSupplier ToModel(this Api.Masterdata.AnimalSuppliers.AnimalSupplierResponseData responseData)
			{
				var model = new AnimalSupplier();

				// This runs before the explicit assignments below, so for any field both of them
				// set, the values below win.
				DataParsingHelper.ParseCommonApiModel(model, responseData);

				// Data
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
				model.RegisterId = responseData.RegisterId;

				return model;
			}		
    }

	public static class AnimalSupplierRequestDataExtensions
    {
			/// <summary>
			/// Guid.Parse throws if Id is null or not a valid GUID. FarmId instead goes through the
			/// nullable helper.
			/// </summary>
			public static Api.Masterdata.AnimalSuppliers.AnimalSupplierRequestData ToApiModel(this AnimalSupplier requestData)
			{
				var data = new Api.Masterdata.AnimalSuppliers.AnimalSupplierRequestData()
				{
					Id = Guid.Parse(requestData.Id),
					FarmId = DataParsingHelper.StringToNullableGuid(requestData.FarmId),
					Name = requestData.Name,
					Street = requestData.Street,
					PostalCode = requestData.PostalCode,
					City = requestData.City,
					Region = requestData.Region,
					Country = requestData.Country,
					ContactPerson = requestData.ContactPerson,
					Phone = requestData.Phone,
					Email = requestData.Email,
					Fax = requestData.Fax,
					RegisterId = requestData.RegisterId,
					Ctime = requestData.CreatedTime,
					Mtime = requestData.ModifiedTime
				};

				return data;
			}
    }
}
