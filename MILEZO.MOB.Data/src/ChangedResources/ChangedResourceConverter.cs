/*
 * Converts changed-resource items to and from the API shapes. The string context id becomes a
 * nullable Guid on the way out and turns back into a string on the way in, while the name and
 * timestamp pass through unchanged.
 */
using MILEZO.MOB.Api.ChangedResources;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.ChangedResources
{
    public static class ChangedResourceResponseDataExtensions
    {
        public static ChangedResourceItem ToModel(this ChangedResourceResponseData responseData)
        {
            return new ChangedResourceItem
            {
                ContextId = DataParsingHelper.NullableGuidToString(responseData.ContextId),
                Name = responseData.Name,
                LastUpdated = responseData.ModifiedTick
            };
        }
    }

    public static class ChangedResourceRequestDataExtensions
    {
        public static ChangedResourceRequestData ToApiModel(this ChangedResourceItem requestData)
        {
            return new ChangedResourceRequestData
            {
                ContextId = DataParsingHelper.StringToNullableGuid(requestData.ContextId),
                Name = requestData.Name,
                LastUpdated = requestData.LastUpdated
            };
        }
    }
}
