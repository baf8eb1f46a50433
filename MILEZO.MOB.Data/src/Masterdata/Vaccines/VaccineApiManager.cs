/*
 * Keeps one farm's vaccine master data in the local database in step with the server. The class
 * gives its API client, model manager, database service, settings, change notifier and the
 * "masterdata/vaccines" resource string to a generic base. It supplies the conversions between
 * server records and local records. It also plugs a farm-scoped fetch and a delete-then-update
 * write step into the base's update routine.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Masterdata.Vaccines;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Masterdata.Suppliers;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Masterdata.Vaccines
{
    public class VaccineApiManager : BaseResourceApiManager<Vaccine, VaccineResponseData, VaccineRequestData, GetFarmObjsParam>
    {
        public VaccineApiManager(VaccineApi api, VaccineManager modelManager,
            IDatabaseService dbService, ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier) :
            base(api, modelManager, dbService, appSettings, dataChangedNotifier,
                "masterdata/vaccines")
        {
        }

        /// <summary>
        /// Fetches vaccine changes for one farm from the server and applies them to the local
        /// store.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new GetObsFarmObjsParam
            {
                FarmId = farmId,
            };
            // The fetch lambda captures ct, so the caller's token reaches the HTTP call. The write
            // callback receives the deleted and updated models together with the writable database
            // handle.
            return GetUpdatedDataAction(ResourceId, farmId, param, ToModel,
                    (HttpConfig config, GetObsFarmObjsParam objsParam) => mApi.Get(objsParam, config, ct), null,
                    (deletedModels, updatedModels, writableDb, apiResult) =>
                    {
                        // Deletes are applied before updates, so a record that comes back in both
                        // lists stays as the updated version.
                        mModelManager.DeleteLocalData(writableDb, deletedModels);
                        mModelManager.UpdateLocalData(writableDb, updatedModels);
                    });
        }

        /// <summary>
        /// Passed above as the converter for server records, and the mapping itself lives on the
        /// response type.
        /// </summary>
        protected override Vaccine ToModel(VaccineResponseData responseData)
        {
            return responseData.ToModel();
        }

        /// <summary>
        /// Reverse of ToModel, mapping a local vaccine to the request type.
        /// </summary>
        protected override VaccineRequestData ToApiModel(Vaccine model)
        {
            return model.ToApiModel();
        }
    }
}
