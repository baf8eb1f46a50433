/*
 * Downloads a farm's liveability points from the curve profile liveabilities resource and writes
 * them into both the local and merged SQLite stores. GetUpdatedData hands the base class the
 * request parameters, the ToModel converter and a call into the API. ProcessResponseDataListAction
 * overrides the base class step that handles the response. For each curve profile it replaces the
 * stored rows whose CreatedTime differs from the incoming set, then tells listeners which rows
 * were saved and which were removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.CurveProfiles.Liveabilities;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.CurveProfiles.Liveabilities
{
    public class CurveLiveabilityApiManager : BaseCommonApiManager<CurveLiveability, CurveLiveabilityResponseData>
    {
        private readonly CurveLiveabilityApi mApi;
        private readonly CurveLiveabilityManager mModelManager;
        public string ResourceId { get; }

        public CurveLiveabilityApiManager(CurveLiveabilityApi api, CurveLiveabilityManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(dbService, appSettings, dataChangedNotifier)
        {
            // Key passed to the base request flow and to the change notifications.
            ResourceId = "curveprofiles/liveabilities";
            mApi = api;
            mModelManager = modelManager;
        }

        public async Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // The request has IsAuto set to false; the interpolators mark the rows they generate
            // with IsAuto true.
            CurveProfileObjsParam param = new CurveProfileObjsParam { FarmId = farmId, IsAuto = false };

            return await GetUpdatedDataAction(ResourceId, farmId, param, ToModel, (config, rq) => mApi.Get(rq, config, ct));
        }

        protected override void ProcessResponseDataListAction(string resourceId, 
                                                              ApiEventArgs<ResponseDataContainer<CurveLiveabilityResponseData>> apiResult, 
                                                              Func<CurveLiveabilityResponseData, CurveLiveability> toModelFunc, 
                                                              DatabaseUnitOfWork writableDb, 
                                                              MilezoEventArgs<List<CurveLiveability>> result, 
                                                              int index, 
                                                              Action<List<CurveLiveability>, List<CurveLiveability>, DatabaseUnitOfWork, ApiEventArgs<ResponseDataContainer<CurveLiveabilityResponseData>>> beforeDbAction = null, 
                                                              Action<List<CurveLiveability>, List<CurveLiveability>, DatabaseUnitOfWork, ApiEventArgs<ResponseDataContainer<CurveLiveabilityResponseData>>> afterDbAction = null)
        {
            // When the result or its Data is null, result.Data is left as it was and nothing is
            // written.
            if (apiResult?.Data != null)
            {
                if (apiResult.Data.Items != null && apiResult.Data.Items.Any())
                {
                    var nonPredictedData = new List<CurveLiveability>();
                    var predictedData = new List<CurveLiveability>();

                    // Data may be grouped by curve profile, compare created time one by one
                    foreach (var item in apiResult.Data.Items.GroupBy(i => i.CurveProfileId))
                    {
                        List<CurveLiveability> mergedResponseData = item.Select(x => toModelFunc(x)).ToList();

                        if (mergedResponseData.Count > 0)
                        {
                            CurveLiveability sampleData = mergedResponseData.First();
                            long? newCreatedTime = sampleData.CreatedTime;

                            // Any stored row of the same profile whose CreatedTime differs from
                            // the first incoming item's is gathered for removal; for example,
                            // stored rows created at 100 are dropped when the response carries
                            // 200. AddRange enumerates this query before any delete runs.
                            var currentData = writableDb.Db.Connection.Table<CurveLiveability>().Where(i => i.CurveProfileId == sampleData.CurveProfileId && i.CreatedTime != newCreatedTime);

                            nonPredictedData.AddRange(currentData);
                            predictedData.AddRange(mergedResponseData);
                        }
                    }

                    // Stale rows are removed from both stores so the local and merged copies stay
                    // in step.
                    writableDb.Db.Connection.DeleteAll(nonPredictedData);
                    writableDb.MergedDb.Connection.DeleteAll(nonPredictedData);

                    if (predictedData.Any())
                    {
                        // Deleting the incoming rows first clears stored copies with the same Id,
                        // so the insert that follows does not clash on the Id primary key.
                        writableDb.Db.Connection.DeleteAll(predictedData);
                        writableDb.MergedDb.Connection.DeleteAll(predictedData);

                        writableDb.Db.Connection.InsertAll(predictedData, true);
                        writableDb.MergedDb.Connection.InsertAll(predictedData, true);
                    }

                    // Listeners get the saved rows and the removed rows for this resource.
                    NotifyListDataChanged(resourceId, predictedData, nonPredictedData);

                    result.Data = predictedData;
                }
                else
                {
                    // An empty or null item list yields an empty result and leaves both stores
                    // untouched.
                    result.Data = new List<CurveLiveability>();
                }
            }
        }

        protected CurveLiveability ToModel(CurveLiveabilityResponseData responseData)
        {
            return responseData.ToModel();
        }

    }/*End of CurveLiveabilityApiManager*/
}/*End of namespace*/
