/*
 * Brings the server's alarm list for one farm into the local database. GetUpdatedData builds the
 * request for the farm and hands GetUpdatedDataAction four things: the converter ToModel, a lambda
 * that performs the HTTP call with the config the base supplies, a null, and a lambda that stores
 * the result. The base sorts the converted alarms into deleted and updated lists and gives them to
 * that last lambda, which writes them through AlarmInfoManager inside the unit of work it is
 * given. ToApiModel is the reverse converter, used when the base sends local alarms.
 */
using System.Threading.Tasks;
using System.Threading;
using System.Collections.Generic;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Alarms;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using SQLite;
using MOB.Common.Http;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api;
using MILEZO.MOB.Data.Alarms;

namespace MILEZO.MOB.Data.Alarms {
    public class AlarmInfoApiManager: BaseResourceApiManager<AlarmInfo, AlarmResponseData, AlarmRequestData, GetFarmObjsParam> {
        #region Constructors

        public AlarmInfoApiManager(AlarmApi api, AlarmInfoManager modelManager,
            IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier):
            base(api, modelManager, dbService, appSettings, dataChangedNotifier, "alarms") {}

        #endregion

        #region methods

        /// <summary>
        /// The cancellation token is captured by the fetch lambda, so cancelling stops the HTTP
        /// request itself rather than only the wait on the returned task.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct) {
            GetFarmObjsParam apiParam = new GetFarmObjsParam {
                FarmId = farmId
            };

            return GetUpdatedDataAction(ResourceId, farmId, apiParam, ToModel,
                (config, param) => {
                    return mApi.Get(param, config, ct);
                }, null, (List<AlarmInfo> deletedModels, List<AlarmInfo> updatedModels, DatabaseUnitOfWork writableDb, ApiEventArgs<ResponseDataContainer<AlarmResponseData>> apiResult) => {
                    // Deletions are applied before updates, both on the same writable unit of
                    // work, so the two changes are saved together.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                }
            );
        }
        #endregion

        #region parsing

        protected override AlarmInfo ToModel(AlarmResponseData responseData) {
            return responseData.ToModel();
        }

        protected override AlarmRequestData ToApiModel(AlarmInfo model) {
            return model.ToApiModel();
        }

        #endregion

        #region properties

        #endregion
    }
}
