/*
 * Downloads a farm's climate values for its curve profiles and replaces the local copies with
 * them. GetUpdatedData passes the resource id, a farm parameter, the ToModel converter and a
 * lambda that calls the API to the base class's GetUpdatedDataAction. The overridden
 * ProcessResponseDataListAction groups the received items by curve profile. For each profile it
 * deletes local rows whose CreatedTime differs from the incoming data. It then rewrites the
 * incoming rows in both the Db and MergedDb connections, notifies listeners and puts the new rows
 * in result.Data.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.CurveProfiles.ClimateValues;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.CurveProfiles.ClimateValues
{
    public class CurveClimateValueApiManager : BaseCommonApiManager<CurveClimateValue, CurveClimateValueResponseData>
    {
        private readonly CurveClimateValueApi mApi;
        private readonly CurveClimateValueManager mModelManager;

        public string ResourceId { get; }

        public CurveClimateValueApiManager(CurveClimateValueApi api, CurveClimateValueManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier)
            : base(dbService, appSettings, dataChangedNotifier)
        {
            // Same string as the ResourceType set in CurveClimateValueManager; it is passed to
            // GetUpdatedDataAction and to NotifyListDataChanged.
            ResourceId = "curveprofiles/climatevalues";
            mApi = api;
            mModelManager = modelManager;
        }

        public async Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // The farm id and IsAuto false travel to mApi.Get as the request parameter.
            var objsParam = new CurveProfileObjsParam()
            {
                FarmId = farmId,
                IsAuto = false,
            };


            // The base class supplies the HttpConfig and parameter to the lambda; the lambda
            // captures ct so the HTTP request can be cancelled.
            var result = await GetUpdatedDataAction(
                ResourceId,
                farmId,
                objsParam,
                ToModel,
                (HttpConfig config, CurveProfileObjsParam param) =>
                {
                    return mApi.Get(param, config, ct);
                });

            return result;
        }

        protected override void ProcessResponseDataListAction(
            string resourceId,
            ApiEventArgs<ResponseDataContainer<CurveClimateValueResponseData>> apiResult,
            Func<CurveClimateValueResponseData, CurveClimateValue> toModelFunc,
            DatabaseUnitOfWork writableDb, MilezoEventArgs<List<CurveClimateValue>> result,
            int index,
            Action<List<CurveClimateValue>, List<CurveClimateValue>, DatabaseUnitOfWork, ApiEventArgs<ResponseDataContainer<CurveClimateValueResponseData>>> beforeDbAction = null,
            Action<List<CurveClimateValue>, List<CurveClimateValue>, DatabaseUnitOfWork, ApiEventArgs<ResponseDataContainer<CurveClimateValueResponseData>>> afterDbAction = null)
        {
            // If the API result or its Data is null, result.Data is left as it was and no database
            // work happens.
            if (apiResult != null && apiResult.Data != null)
            {
                // An empty item list yields an empty result list and deletes nothing locally.
                if (apiResult.Data.Items != null && apiResult.Data.Items.Any())
                {
                    var deletedModelsByCurveProfile = new List<CurveClimateValue>();
                    var modelsRemovedLaterThanNewData = new List<CurveClimateValue>();

                    // Each curve profile is handled on its own, so stale rows are removed only for
                    // profiles present in this response.
                    foreach (var curveProfileGroup in apiResult.Data.Items.GroupBy(i => i.CurveProfileId))
                    {
                        var models = curveProfileGroup.Select(x => toModelFunc(x)).ToList();

                        if (models.Count > 0)
                        {
                            // The CreatedTime of the group's first item marks the incoming
                            // version; for example, local rows stamped A with incoming rows
                            // stamped B makes every A row for that profile stale.
                            var sampleData = models.First();
                            var newCreatedTime = sampleData.CreatedTime;
                            // The stale rows are read from Db only, but are deleted from both Db
                            // and MergedDb below.
                            var modelsByCurveProfileToDelete = writableDb.Db.Connection.Table<CurveClimateValue>().Where(i => i.CurveProfileId == sampleData.CurveProfileId && i.CreatedTime != newCreatedTime);
                            deletedModelsByCurveProfile.AddRange(modelsByCurveProfileToDelete);

                            modelsRemovedLaterThanNewData.AddRange(models);
                        }
                    }

                    //remove data that is different from the data to be synced
                    writableDb.Db.Connection.DeleteAll(deletedModelsByCurveProfile);
                    // The same stale rows are removed from the merged database.
                    writableDb.MergedDb.Connection.DeleteAll(deletedModelsByCurveProfile);

                    if (modelsRemovedLaterThanNewData.Any())
                    {
                        // Deleting the incoming rows first means the insert below does not clash
                        // with existing rows that carry the same keys.
                        writableDb.Db.Connection.DeleteAll(modelsRemovedLaterThanNewData);
                        writableDb.MergedDb.Connection.DeleteAll(modelsRemovedLaterThanNewData);

                        // The second argument of sqlite-net's InsertAll runs each insert batch in
                        // a transaction.
                        writableDb.Db.Connection.InsertAll(modelsRemovedLaterThanNewData, true);
                        writableDb.MergedDb.Connection.InsertAll(modelsRemovedLaterThanNewData, true);
                    }

                    // The rewritten rows are reported as changed and the stale rows as deleted.
                    NotifyListDataChanged(resourceId, modelsRemovedLaterThanNewData, deletedModelsByCurveProfile);

                    result.Data = modelsRemovedLaterThanNewData;
                }
                else
                {
                    result.Data = new List<CurveClimateValue>();
                }
            }
        }

        /// <summary>
        /// Instance wrapper so the conversion can be handed to the base class as a delegate.
        /// </summary>
        protected CurveClimateValue ToModel(CurveClimateValueResponseData responseData)
        {
            return responseData.ToModel();
        }
    }

    public static class CurveClimateValueResponseDataExtensions
    {
        /// <summary>
        /// Ids become strings through ToString, Cby maps to CreatedBy and Ctime to CreatedTime;
        /// IsAuto is copied as received.
        /// </summary>
        public static CurveClimateValue ToModel(this CurveClimateValueResponseData responseData)
        {
            return new CurveClimateValue
            {
                Id = responseData.Id.ToString(),
                FarmId = responseData.FarmId.ToString(),
                CurveProfileId = responseData.CurveProfileId.ToString(),
                IsAuto = responseData.IsAuto,
                Day = responseData.Day,
                TemperatureMin = responseData.TemperatureMin,
                TemperatureMax = responseData.TemperatureMax,
                HumidityMin = responseData.HumidityMin,
                HumidityMax = responseData.HumidityMax,
                CreatedBy = responseData.Cby,
                CreatedTime = responseData.Ctime,
            };
        }
    }
}
