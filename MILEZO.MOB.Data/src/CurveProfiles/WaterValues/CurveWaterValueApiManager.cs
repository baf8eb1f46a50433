/*
 * Fetches a farm's curve profile water values from the API and replaces the local rows with the
 * server's set. GetUpdatedData passes a farm filter with IsAuto false and no database delegates.
 * ProcessResponseDataListAction groups the incoming items by curve profile and deletes stored rows
 * of that profile whose created time differs from the incoming one. It then rewrites the incoming
 * rows in both the main and merged databases and notifies listeners.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.CurveProfiles.WaterValues;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.Shared.Plugins.TurkeyMgmt;

namespace MILEZO.MOB.Data.CurveProfiles.WaterValues
{
    public class CurveWaterValueApiManager : BaseCommonApiManager<CurveWaterValue, CurveWaterValueResponseData>
    {
        private readonly CurveWaterValueApi mApi;
        private readonly CurveWaterValueManager mModelManager;
        public string ResourceId { get; }

        public CurveWaterValueApiManager(
            CurveWaterValueApi api,
            CurveWaterValueManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier)
            : base(dbService, appSettings, dataChangedNotifier)
        {
            ResourceId = "curveprofiles/watervalues";
            mApi = api;
            mModelManager = modelManager;
        }


        public async Task<MilezoEventArgs> GetUpdatedData(string farmId, System.Threading.CancellationToken ct)
        {
            var param = new CurveProfileObjsParam()
            {
                FarmId = farmId,
                IsAuto = false
            };

            return await GetUpdatedDataAction(ResourceId, farmId, param, (data) => ToModel(data), 
                (config, p) => mApi.Get(p, config, ct),
                null, null);
        }

        protected override void ProcessResponseDataListAction(string resourceId, ApiEventArgs<ResponseDataContainer<CurveWaterValueResponseData>> apiResult, Func<CurveWaterValueResponseData, CurveWaterValue> toModelFunc, DatabaseUnitOfWork writableDb, MilezoEventArgs<List<CurveWaterValue>> result, int index, Action<List<CurveWaterValue>, List<CurveWaterValue>, DatabaseUnitOfWork, ApiEventArgs<ResponseDataContainer<CurveWaterValueResponseData>>> beforeDbAction = null, Action<List<CurveWaterValue>, List<CurveWaterValue>, DatabaseUnitOfWork, ApiEventArgs<ResponseDataContainer<CurveWaterValueResponseData>>> afterDbAction = null)
        {
            // A null result or null data leaves result.Data untouched. A response with no items
            // sets it to an empty list and changes nothing in the database.
            if (apiResult != null && apiResult.Data != null)
            {
                if (apiResult.Data.Items != null && apiResult.Data.Items.Any())
                {
                    var deleteDataList = new List<CurveWaterValue>();
                    var insertOrUpdateDataList = new List<CurveWaterValue>();

                    // Grouping by profile lets each profile's stored rows be compared with the
                    // created time of that profile's incoming set.
                    var dataGroupByIdList = apiResult.Data.Items.GroupBy(i => i.CurveProfileId);

                    foreach (var dataGroupById in dataGroupByIdList)
                    {
                        var modelDataList = dataGroupById.Select(x => toModelFunc(x)).ToList();

                        if (modelDataList.Count > 0)
                        {
                            // The first item's created time stands for the whole group. For
                            // example, if stored rows have time 100 and the group has 200, every
                            // stored row at 100 goes to the delete list, while rows at 200 are
                            // kept and replaced below.
                            var sampleData = modelDataList.First();
                            var newCreatedTime = sampleData.CreatedTime;

                            // The stale rows are looked up only in the main database, but they are
                            // deleted from both databases below.
                            var toDeleteDataList = writableDb.Db.Connection.Table<CurveWaterValue>().Where(i => i.CurveProfileId == sampleData.CurveProfileId && i.CreatedTime != newCreatedTime);
                            deleteDataList.AddRange(toDeleteDataList);
                            insertOrUpdateDataList.AddRange(modelDataList);
                        }
                    }

                    writableDb.Db.Connection.DeleteAll(deleteDataList);
                    writableDb.MergedDb.Connection.DeleteAll(deleteDataList);

                    if (insertOrUpdateDataList.Any())
                    {
                        // Incoming rows are first removed by id, so an id that is already stored
                        // is replaced rather than inserted a second time.
                        writableDb.Db.Connection.DeleteAll(insertOrUpdateDataList);
                        writableDb.MergedDb.Connection.DeleteAll(insertOrUpdateDataList);

                        // Both databases get the same list, which keeps them in step.
                        writableDb.Db.Connection.InsertAll(insertOrUpdateDataList, runInTransaction: true);
                        writableDb.MergedDb.Connection.InsertAll(insertOrUpdateDataList, runInTransaction: true);
                    }

                    // Listeners get the whole incoming set as changed rows and the stale rows as
                    // deleted ones, and the caller gets the incoming set.
                    NotifyListDataChanged(resourceId, insertOrUpdateDataList, deleteDataList);
                    result.Data = insertOrUpdateDataList;
                }
                else
                    result.Data = new List<CurveWaterValue>();
            }
        }

        protected CurveWaterValue ToModel(CurveWaterValueResponseData responseData)
        {
            return responseData.ToModel();
        }
    }
    
    public static class CurveWaterValueResponseDataExtensions
    {
        public static CurveWaterValue ToModel(this CurveWaterValueResponseData responseData)
        {
            // The id the constructor generates is overwritten with the server id. WaterPerBird is
            // not filled, so it stays null.
            var model = new CurveWaterValue()
            {
                Id = responseData.Id.ToString(),
                FarmId = responseData.FarmId.ToString(),
                CurveProfileId = responseData.CurveProfileId.ToString(),
                IsAuto = responseData.IsAuto,
                Day = responseData.Day,
                MinFactor = responseData.MinFactor,
                MaxFactor = responseData.MaxFactor,

                CreatedBy = responseData.Cby,
                CreatedTime = responseData.Ctime,
            };

            return model;
        }
    }
}
