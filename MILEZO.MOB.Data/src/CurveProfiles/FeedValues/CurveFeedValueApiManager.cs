/*
 * Takes a farm's feed curve values from the API and rewrites the matching local rows in both the
 * Db and MergedDb connections. GetUpdatedData hands the resource id, a parameter object, the
 * ToModel converter and a lambda calling mApi.Get to the base GetUpdatedDataAction. The overridden
 * ProcessResponseDataListAction groups incoming rows by FeedCurveId and queues stored rows of the
 * same curve with another CreatedTime for deletion. It then rewrites the incoming rows and
 * notifies listeners of both lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.CurveProfiles.FeedValues;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.CurveProfiles.FeedValues
{
    public class CurveFeedValueApiManager : BaseCommonApiManager<CurveFeedValue, CurveFeedValueResponseData>
    {
        private readonly CurveFeedValueApi mApi;
        private readonly CurveFeedValueManager mModelManager;
        public string ResourceId { get; }

        public CurveFeedValueApiManager(CurveFeedValueApi api, CurveFeedValueManager modelManager,
            IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier)
            : base(dbService, appSettings, dataChangedNotifier)
        {
            ResourceId = "curveprofiles/feedvalues";
            mApi = api;
            mModelManager = modelManager;
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // IsAuto is set to false on the request parameter, and the cancellation token reaches
            // only the mApi.Get call.
            var profileParam = new CurveProfileObjsParam() { FarmId = farmId, IsAuto = false };
            return GetUpdatedDataAction(ResourceId, farmId, profileParam, ToModel,
                (config, param) => mApi.Get(param, config, ct));
        }

        protected override void ProcessResponseDataListAction(string resourceId, ApiEventArgs<ResponseDataContainer<CurveFeedValueResponseData>> apiResult, Func<CurveFeedValueResponseData, CurveFeedValue> toModelFunc, DatabaseUnitOfWork writableDb, MilezoEventArgs<List<CurveFeedValue>> result, int index, Action<List<CurveFeedValue>, List<CurveFeedValue>, DatabaseUnitOfWork, ApiEventArgs<ResponseDataContainer<CurveFeedValueResponseData>>> beforeDbAction = null, Action<List<CurveFeedValue>, List<CurveFeedValue>, DatabaseUnitOfWork, ApiEventArgs<ResponseDataContainer<CurveFeedValueResponseData>>> afterDbAction = null)
        {
            // When the result or its Data is null, nothing is written and result.Data keeps its
            // earlier value.
            if (apiResult?.Data != null)
            {
                if (apiResult.Data.Items != null && apiResult.Data.Items.Any())
                {
                    var oldDataDel = new List<CurveFeedValue>();
                    var newDataIns = new List<CurveFeedValue>();

                    // Group records by FeedCurveId
                    var groupedByFeedCurve = apiResult.Data.Items.GroupBy(i => i.FeedCurveId);
    
                    // Example: the incoming rows for curve A carry CreatedTime 500, and the local
                    // Db holds curve A rows with 400 and 500. The 400 rows are queued for
                    // deletion, the stored 500 rows are not, and all incoming rows are queued for
                    // insertion.
                    foreach (var feedCurveGroup in groupedByFeedCurve)
                    {
                        var rows = feedCurveGroup.Select(x => toModelFunc(x)).ToList();
        
                        if (rows.Count > 0) 
                        {
                            // Check CreatedTime against the first grouped record
                            CurveFeedValue sampleData = rows.First();
                            // Only the group's first row supplies the CreatedTime; the times on
                            // the other rows are not read.
                            var newCreatedTime = sampleData.CreatedTime;

                            // Stale rows are looked up only in Db but deleted from both
                            // connections below, and AddRange runs this lazy query before any
                            // deletion happens.
                            var processingDataList = writableDb.Db.Connection.Table<CurveFeedValue>()
                                .Where(i => i.FeedCurveId == sampleData.FeedCurveId && i.CreatedTime != newCreatedTime);

                            oldDataDel.AddRange(processingDataList);
                            newDataIns.AddRange(rows);
                        }
                    }

                    writableDb.Db.Connection.DeleteAll(oldDataDel);
                    writableDb.MergedDb.Connection.DeleteAll(oldDataDel);

                    if (newDataIns.Any())
                    {
                        // Stored copies with the same Id are cleared before InsertAll, since Id is
                        // the primary key. The second InsertAll argument runs each batch in a
                        // transaction.
                        writableDb.Db.Connection.DeleteAll(newDataIns);
                        writableDb.MergedDb.Connection.DeleteAll(newDataIns);            
                
                        writableDb.Db.Connection.InsertAll(newDataIns, true);
                        writableDb.MergedDb.Connection.InsertAll(newDataIns, true);
                    }

                    // Listeners get both lists even when oldDataDel is empty, and result.Data
                    // holds only the incoming rows.
                    NotifyListDataChanged(resourceId, newDataIns, oldDataDel);
                    result.Data = newDataIns;
                }
                else
                {
                    // An empty item list yields an empty result with no database writes and no
                    // notification.
                    result.Data = new List<CurveFeedValue>();
                }
            }
        }

        protected CurveFeedValue ToModel(CurveFeedValueResponseData responseData)
        {
            return responseData.ToModel();
        }
    }

    public static class CurveFeedValueResponseDataExtensions
    {
        public static CurveFeedValue ToModel(this CurveFeedValueResponseData responseData)
        {
            // Guid fields are stored as strings, Cby becomes CreatedBy and Ctime becomes
            // CreatedTime.
            var model = new CurveFeedValue()
            {
                Id = responseData.Id.ToString(),
                FarmId = responseData.FarmId.ToString(),
                CurveProfileId = responseData.CurveProfileId.ToString(),
                FeedCurveId = responseData.FeedCurveId.ToString(),
                IsAuto = responseData.IsAuto,
                Day = responseData.Day,
                WeightPerAnimal = responseData.WeightPerAnimal,
                FeedPerAnimalMin = responseData.FeedPerAnimalMin,
                FeedPerAnimalMax = responseData.FeedPerAnimalMax,
                Component01Percentage = responseData.Component01Percentage,
                Component02Percentage = responseData.Component02Percentage,
                Component03Percentage = responseData.Component03Percentage,
                Component04Percentage = responseData.Component04Percentage,
                Component05Percentage = responseData.Component05Percentage,
                CreatedBy = responseData.Cby,
                CreatedTime = responseData.Ctime
            };
            return model;
        }
    }
}
