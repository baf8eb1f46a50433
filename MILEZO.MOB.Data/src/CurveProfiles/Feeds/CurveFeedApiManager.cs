/*
 * Pulls a farm's updated curve feeds from the API and applies them to the local database through
 * CurveFeedManager. GetUpdatedData passes GetUpdatedDataAction the resource id, the
 * response-to-model conversion, the fetch call and a callback that stores the results.
 */
using MILEZO.MOB.Api.CurveProfiles.Feeds;
using MILEZO.MOB.Api.CurveProfiles.Liveabilities;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Util;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.CurveProfiles.Feeds
{
    public class CurveFeedApiManager : BaseCommonApiManager<CurveFeed, CurveFeedResponseData>
    {
        private readonly CurveFeedApi mApi;
        private readonly CurveFeedManager mModelManager;
        public string ResourceId { get; }
        public CurveFeedApiManager(CurveFeedApi api, CurveFeedManager modelManager,
            IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier)
            : base(dbService, appSettings, dataChangedNotifier)
        {
            ResourceId = "curveprofiles/feeds";
            mApi = api;
            mModelManager = modelManager;
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var getParam = new GetFarmObjsParam
            {
                FarmId = farmId
            };

            // The callback deletes the reported removals before writing the updated models, and
            // both steps use the writable unit it is given.
            return GetUpdatedDataAction(ResourceId, farmId, getParam,
                ToModel,
                (config, param) => mApi.Get(param, config, ct),
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        /// <summary>
        /// Conversion is delegated to the response data's own ToModel.
        /// </summary>
        protected CurveFeed ToModel(CurveFeedResponseData responseData)
        {
            return responseData.ToModel();
        }
    }
}
