/*
 * Maps a local feed supplier to the request payload sent to the API. String identifiers become
 * GUIDs, and the address, contact, ordering fields and timestamps are copied across.
 */
using MILEZO.MOB.Api.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers
{
    public static class FeedSupplierRequestDataExtensions
    {
        public static FeedSupplierRequestData ToApiModel(this FeedSupplier requestData)
        {
            // Guid.Parse throws when Id is null or not a GUID, so only a model with a valid id can
            // be sent. FarmId and FMSupplierId go through the nullable GUID helper instead.
            var apiModel = new FeedSupplierRequestData
            {
                Id = System.Guid.Parse(requestData.Id),
                FarmId = DataParsingHelper.StringToNullableGuid(requestData.FarmId),
                Name = requestData.Name,
                Street = requestData.Street,
                PostalCode = requestData.PostalCode,
                City = requestData.City,
                Region =requestData.Region,
                Country = requestData.Country,
                ContactPerson = requestData.ContactPerson,
                Phone = requestData.Phone,
                Email = requestData.Email,
                Fax = requestData.Fax,
                SelfProduced = requestData.SelfProduced,
                EnableFeedOrder = requestData.EnableFeedOrder,
                FarmNumber = requestData.FarmNumber,
                CustomerNumber = requestData.CustomerNumber,
                CooperativeNumber = requestData.CooperativeNumber,
                FMSupplierId = DataParsingHelper.StringToNullableGuid(requestData.FMSupplierId),
                MinOrderAmount = requestData.MinOrderAmount,
                MaxOrderAmount = requestData.MaxOrderAmount,
                AutoAccept = requestData.AutoAccept
            };
            // The created and modified timestamps are assigned directly, after the initializer.
            apiModel.Ctime = requestData.CreatedTime;
            apiModel.Mtime = requestData.ModifiedTime;
            return apiModel;
        }
    }
}
