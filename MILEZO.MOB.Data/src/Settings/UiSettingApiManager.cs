using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Settings;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;
using MOB.Common.DB;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Settings
{
    /// <summary>
    /// Syncs UI settings through the "settings/uis" resource, the same resource type the model
    /// manager uses.
    /// </summary>
    public class UiSettingApiManager :
        BaseResourceApiManager<UiSetting, UiSettingResponseData, UiSettingRequestData, GetFarmObjsParam>
    {
        public UiSettingApiManager(UiSettingApi api, UiSettingManager modelManager, IDatabaseService dbService,
            ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(api, modelManager,
            dbService, appSettings, dataChangedNotifier, "settings/uis")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // prepare parameter
            var parameter = new GetFarmObjsParam
            {
                FarmId = farmId
            };
            // The farm id is passed as the context id, so the updates are tracked per farm.
            Task<MilezoEventArgs> t = GetUpdatedDataAction(
                resourceId: this.ResourceId,
                contextId: farmId,
                reqParam: parameter,
                toModelFunc: ToModel,
                apiFunc: (config, param) =>
                {
                    // call and get latest data from API
                    return this.mApi.Get(param, config, ct);
                }, beforeDbAction: null,
                afterDbAction: (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // post-action to be executed after local data deletion
                    mModelManager.DeleteLocalData(writableDb, deletedModels); // with get, local data db saving here, for others saving at db sync service
                    // post-action to be executed after local data update
                    mModelManager.UpdateLocalData(writableDb, updatedModels); // with get, local data db saving here, for others saving at db sync service
                });
            return t;
        }

        /// <summary>
        /// Conversion is delegated to the extension methods below, so the API manager and any other
        /// caller map fields in the same way.
        /// </summary>
        protected override UiSetting ToModel(UiSettingResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override UiSettingRequestData ToApiModel(UiSetting model)
        {
            return model.ToApiModel();
        }
    }

    public static class UiSettingResponseDataExtensions
    {
        public static UiSetting ToModel(this UiSettingResponseData responseData)
        {
            var m = new UiSetting();

            // common ApiModel properties
            DataParsingHelper.ParseCommonApiModel(m, responseData);

            // ApiModel properties
            m.Id = responseData.Id.ToString();
            // Nullable GUIDs become strings (or null) so that they match the string-keyed columns
            // of the local model.
            m.FarmId = DataParsingHelper.NullableGuidToString(responseData.FarmId);
            m.Revision = responseData.Revision;
            m.ObjectId = DataParsingHelper.NullableGuidToString(responseData.ObjectId);
            m.DataKey = responseData.DataKey;
            m.DataValue = responseData.DataValue;

            return m;
        }
    }

    public static class UiSettingRequestDataExtensions
    {
        /// <summary>
        /// Guid.Parse throws if the model id is not a valid GUID; farm and object ids may be null.
        /// </summary>
        public static UiSettingRequestData ToApiModel(this UiSetting requestData)
        {
            var apiModel = new UiSettingRequestData
            {
                // common ApiModel properties
                Id = Guid.Parse(requestData.Id),
                FarmId = DataParsingHelper.StringToNullableGuid(requestData.FarmId),
                Revision = requestData.Revision,
                ObjectId = DataParsingHelper.StringToNullableGuid(requestData.ObjectId),
                DataKey = requestData.DataKey,
                DataValue = requestData.DataValue
            };

            return apiModel;
        }
    }
}
