/*
 * Downloads a farm's egg curve points from the server and replaces the local copies in both the
 * main and merged databases. GetUpdatedData builds a request for non-auto points and passes the
 * fetch delegate and ToModel to the base GetUpdatedDataAction. The ProcessResponseDataListAction
 * override groups the returned items by curve profile. For each profile it deletes stored rows
 * whose CreatedTime differs from the new batch, rewrites the new rows and notifies listeners.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.CurveProfiles.EggValues;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MILEZO.MOB.Api;

namespace MILEZO.MOB.Data.CurveProfiles.EggValues
{
    public class CurveEggValueApiManager : BaseCommonApiManager<CurveEggValue, CurveEggValueResponseData>
    {
        private readonly CurveEggValueApi mApi;
        private readonly CurveEggValueManager mModelManager;

        public string ResourceId { get; }

        public CurveEggValueApiManager(CurveEggValueApi api, CurveEggValueManager modelManager, IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier) : base(dbService, appSettings, dataChangedNotifier)
        {
            // Used as the resource key for the base update logic and for change notifications; it
            // matches CurveEggValueManager's ResourceType.
            ResourceId = "curveprofiles/eggvalues";
            mApi = api;
            mModelManager = modelManager;
        }

        public async Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // Only stored points are requested; in-between days are produced locally by
            // CurveEggValueInterpolator.
            var requestParam = new CurveProfileObjsParam()
            {
                FarmId = farmId,
                IsAuto = false,
            };
            return await GetUpdatedDataAction<CurveProfileObjsParam>(ResourceId, farmId, requestParam, ToModel, 
                (config, param) =>
                {
                    // api call
                    return mApi.Get(param, config, ct);
                }
            );
        }

        protected override void ProcessResponseDataListAction(string resourceId,
            ApiEventArgs<ResponseDataContainer<CurveEggValueResponseData>> apiResult,
            System.Func<CurveEggValueResponseData, CurveEggValue> toModelFunc, DatabaseUnitOfWork writableDb,
            MilezoEventArgs<List<CurveEggValue>> result, 
            int index, System.Action<List<CurveEggValue>, List<CurveEggValue>, 
            DatabaseUnitOfWork, ApiEventArgs<ResponseDataContainer<CurveEggValueResponseData>>> beforeDbAction = null,
            System.Action<List<CurveEggValue>, List<CurveEggValue>, 
                DatabaseUnitOfWork, ApiEventArgs<ResponseDataContainer<CurveEggValueResponseData>>> afterDbAction = null
        )
        {
            // When apiResult or its Data is null, result.Data is left as it was and nothing in the
            // databases changes.
            if (apiResult != null && apiResult.Data != null)
            {
                if ((apiResult.Data.Items != null && apiResult.Data.Items.Any()))
                {
                    var removedDatas = new List<CurveEggValue>();
                    var newDatas = new List<CurveEggValue>();
                    // Each profile's batch is treated as a snapshot marked by CreatedTime.
                    // Example: stored rows for profile P with CreatedTime 100 and a download for P
                    // with CreatedTime 200 cause every stored P row to be removed.
                    foreach (var grouping in apiResult.Data.Items.GroupBy(i => i.CurveProfileId))
                    {
                        var newList = grouping.Select(x => toModelFunc(x)).ToList();
                        if (newList.Count > 0)
                        {
                            // Only the first item's CreatedTime is compared, so every item of one
                            // profile is assumed to share it.
                            var sampleData = newList.First();
                            var newCreatedTime = sampleData.CreatedTime;
                            // Stale rows are found in Db only; the same objects are then deleted
                            // from MergedDb by primary key.
                            var removedData = writableDb.Db.Connection.Table<CurveEggValue>()
                                .Where(i => i.CurveProfileId.Equals(sampleData.CurveProfileId) &&
                                                (i.CreatedTime != newCreatedTime));
                            removedDatas.AddRange(removedData);
                            newDatas.AddRange(newList);
                        }
                    }
                    writableDb.Db.Connection.DeleteAll(removedDatas);
                    writableDb.MergedDb.Connection.DeleteAll(removedDatas);

                    if (newDatas.Any())
                    {
                        // Rows with an unchanged CreatedTime survive the removal above, so
                        // deleting the new rows by key first keeps InsertAll from hitting a
                        // duplicate primary key.
                        writableDb.Db.Connection.DeleteAll(newDatas);
                        writableDb.MergedDb.Connection.DeleteAll(newDatas);

                        // The true argument makes sqlite-net run each connection's insert inside
                        // one transaction.
                        writableDb.Db.Connection.InsertAll(newDatas, true);
                        writableDb.MergedDb.Connection.InsertAll(newDatas, true);
                    }
                    // Listeners are notified even when nothing was removed.
                    NotifyListDataChanged(resourceId, newDatas, removedDatas);

                    result.Data = newDatas;
                }
                else
                {
                    // An empty item list yields empty Data but deletes nothing, so existing local
                    // rows remain.
                    result.Data = new List<CurveEggValue>();
                }
            }
        }

        /// <summary>
        /// Passed as the toModelFunc delegate used for every response item.
        /// </summary>
        protected CurveEggValue ToModel(CurveEggValueResponseData responseData)
        {
            return responseData.ToModel();
        }
    }
}
