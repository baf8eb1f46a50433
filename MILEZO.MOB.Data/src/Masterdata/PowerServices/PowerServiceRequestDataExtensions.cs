/*
 * Converts a local PowerService into the request payload sent to the server. Ids are turned from
 * strings into GUIDs, and every other field is copied as is.
 */
using System;
using MILEZO.MOB.Api.Masterdata.PowerServices;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.PowerServices
{
	public static class PowerServiceRequestDataExtensions
	{
		public static PowerServiceRequestData ToApiModel(this PowerService requestData)
		{
			return new PowerServiceRequestData
			{
				Id = Guid.Parse(requestData.Id),
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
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
				Fax = requestData.Fax
			};
		}
	}
}
