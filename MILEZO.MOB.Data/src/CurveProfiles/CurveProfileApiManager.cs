/*
 * Syncs a farm's curve profiles between the server API and the local database. GetUpdatedData
 * builds a farm filter, fetches through the API and turns each response item into a local model.
 * It then gives the deleted and updated model sets to the model manager. The two extension classes
 * convert fields in each direction: enums become integers on the way in and go back to nullable
 * enums on the way out.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.CurveProfiles;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Http;
using System;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.CurveProfiles
{
    public class CurveProfileApiManager : BaseResourceApiManager<CurveProfile, CurveProfileResponseData, CurveProfileRequestData, GetFarmObjsParam>
    {
        public CurveProfileApiManager(
            CurveProfileApi api,
            CurveProfileManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "curveprofiles")
        {
            
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, System.Threading.CancellationToken ct)
        {
            var param = new GetFarmObjsParam() { FarmId = farmId };

            // The final delegate receives the deleted models, the updated models and the writable
            // unit of work, so both local writes share one unit of work.
            return GetUpdatedDataAction(ResourceId, farmId, param, (data) => ToModel(data), (config, p) => { return mApi.Get(p, config, ct); }, null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                }
            );
        }

        protected override CurveProfile ToModel(CurveProfileResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override CurveProfileRequestData ToApiModel(CurveProfile model)
        {
            return model.ToApiModel();
        }
    }
    
    public static class CurveProfileResponseDataExtensions
    {
        public static CurveProfile ToModel(this CurveProfileResponseData responseData)
        {
            var model = new CurveProfile();

            DataParsingHelper.ParseCommonApiModel(model, responseData);

            // Guid ids from the response are stored as strings. ToApiModel parses them back, so a
            // local id must stay in Guid format to convert again.
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.Name = responseData.Name;
            // Each response enum is stored as its underlying integer, which is the form the model
            // and its properties use.
            model.ProductionType = (int)responseData.ProductionType;
            model.EnvironmentType = (int)responseData.EnvironmentType;
            model.BreedName = responseData.BreedName;

            return model;
        }
    }
    
    public static class CurveProfileRequestDataExtensions
    {
        public static CurveProfileRequestData ToApiModel(this CurveProfile requestData)
        {
            // Guid.Parse throws if Id or FarmId is null or not a Guid string, so models created
            // locally need Guid-formatted ids before conversion.
            var apiModel = new CurveProfileRequestData()
            {
                Id = Guid.Parse(requestData.Id),
                FarmId = Guid.Parse(requestData.FarmId),
                Name = requestData.Name,
                ProductionType = requestData.ProductionType.HasValue ? (Shared.Core.Enums.ProductionType)requestData.ProductionType.Value : (Shared.Core.Enums.ProductionType?)null,
                EnvironmentType = requestData.EnvironmentType.HasValue ? (Shared.Core.Enums.EnvironmentType)requestData.EnvironmentType.Value : (Shared.Core.Enums.EnvironmentType?)null,
                BreedName = requestData.BreedName,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
            };

            return apiModel;
        }
    }
}
