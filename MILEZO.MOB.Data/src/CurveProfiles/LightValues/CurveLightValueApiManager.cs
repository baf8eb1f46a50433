/*
 * Takes a farm's light curve values from the API and rewrites the matching local rows in both the
 * Db and MergedDb connections. GetUpdatedData passes a farm parameter, ToModel and a lambda
 * calling mApi.Get to the base GetUpdatedDataAction. The overridden ProcessResponseDataListAction
 * groups incoming rows by CurveProfileId and queues stored rows of that profile with another
 * CreatedTime for deletion. It then rewrites the incoming rows and notifies listeners. ToModel
 * converts the nullable profile Guid through DataParsingHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.CurveProfiles.LightValues;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.CurveProfiles.LightValues
{
    public class CurveLightValueApiManager : BaseCommonApiManager<CurveLightValue, CurveLightValueResponseData>
    {
        private readonly CurveLightValueApi mApi;
        private readonly CurveLightValueManager mModelManager;
        public string ResourceId { get; }

        public CurveLightValueApiManager(CurveLightValueApi api, CurveLightValueManager modelManager,
            IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier)
            : base(dbService, appSettings, dataChangedNotifier)
        {
            ResourceId = "curveprofiles/lightvalues";
            mApi = api;
            mModelManager = modelManager;
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // Only FarmId is set here, whereas the feed value request also sets IsAuto.
            var farmParam = new GetFarmObjsParam() { FarmId = farmId };
            return GetUpdatedDataAction(ResourceId, farmId, farmParam, ToModel,
                (config, param) => mApi.Get(param, config, ct));
        }

        protected override void ProcessResponseDataListAction(string resourceId, ApiEventArgs<ResponseDataContainer<CurveLightValueResponseData>> apiResult, Func<CurveLightValueResponseData, CurveLightValue> toModelFunc, DatabaseUnitOfWork writableDb, MilezoEventArgs<List<CurveLightValue>> result, int index, Action<List<CurveLightValue>, List<CurveLightValue>, DatabaseUnitOfWork, ApiEventArgs<ResponseDataContainer<CurveLightValueResponseData>>> beforeDbAction = null, Action<List<CurveLightValue>, List<CurveLightValue>, DatabaseUnitOfWork, ApiEventArgs<ResponseDataContainer<CurveLightValueResponseData>>> afterDbAction = null)
        {
            if (apiResult?.Data != null)
            {
                if (apiResult.Data.Items != null && apiResult.Data.Items.Any())
                {
                    var oldDataDel = new List<CurveLightValue>();
                    var newDataIns = new List<CurveLightValue>();

                    // Group records by CurveProfileId
                    var groupedByProfile = apiResult.Data.Items.GroupBy(i => i.CurveProfileId);
    
                    // Example: profile P arrives with CreatedTime 900 while Db holds P rows
                    // stamped 800 and 900. The 800 rows are queued for deletion, and every
                    // incoming P row is queued for insertion.
                    foreach (var profileGroup in groupedByProfile)
                    {
                        var rows = profileGroup.Select(x => toModelFunc(x)).ToList();

                        if (rows.Count > 0) 
                        {
                            // Check CreatedTime against the first grouped record
                            CurveLightValue sampleData = rows.First();
                            // CreatedTime is a long? here, and only the first row of the group
                            // supplies it.
                            var newCreatedTime = sampleData.CreatedTime;

                            // The lookup uses Db alone and compares the converted string
                            // CurveProfileId. AddRange evaluates it before the deletions below.
                            var processingDataList = writableDb.Db.Connection.Table<CurveLightValue>()
                                .Where(i => i.CurveProfileId == sampleData.CurveProfileId && i.CreatedTime != newCreatedTime);

                            oldDataDel.AddRange(processingDataList);
                            newDataIns.AddRange(rows);
                        }
                    }

                    // Stale rows leave both connections before the incoming rows are written.
                    writableDb.Db.Connection.DeleteAll(oldDataDel);
                    writableDb.MergedDb.Connection.DeleteAll(oldDataDel);

                    if (newDataIns.Any())
                    {
                        // Removing the incoming rows first clears stored copies sharing their
                        // primary key Id. InsertAll then adds them in a transaction on each
                        // connection.
                        writableDb.Db.Connection.DeleteAll(newDataIns);
                        writableDb.MergedDb.Connection.DeleteAll(newDataIns);
                        
                        writableDb.Db.Connection.InsertAll(newDataIns, true);
                        writableDb.MergedDb.Connection.InsertAll(newDataIns, true);
                    }

                    // The notification carries both lists, and result.Data gets only the incoming
                    // rows.
                    NotifyListDataChanged(resourceId, newDataIns, oldDataDel);
                    result.Data = newDataIns;
                }
                else
                {
                    // An empty item list gives an empty result with no writes and no notification.
                    result.Data = new List<CurveLightValue>();
                }
            }
        }
        protected CurveLightValue ToModel(CurveLightValueResponseData responseData)
        {
            return responseData.ToModel();
        }
    }

    public static class CurveLightValueResponseDataExtensions
    {
        public static CurveLightValue ToModel(this CurveLightValueResponseData responseData)
        {
            var model = new CurveLightValue()
            {
                Id = responseData.Id.ToString(),
                FarmId = responseData.FarmId.ToString(),
                CurveProfileId = DataParsingHelper.NullableGuidToString(responseData.CurveProfileId),
                Day = responseData.Day,
                StartTime = responseData.StartTime,
                EndTime = responseData.EndTime,
                Intensity = responseData.Intensity,
                CreatedBy = responseData.Cby,
                CreatedTime = responseData.Ctime
            };

            return model;
        }
    }
}
