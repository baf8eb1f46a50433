using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Farm.Activities.HardwareIssues;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Farms.Activities.HardwareIssues.Property;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.Http;

namespace MILEZO.MOB.Data.Farms.Activities.HardwareIssues
{
    /// <summary>
    /// Syncs hardware issues for one farm with the server resource "farms/hardwareissues".
    /// </summary>
    public class FarmHardwareIssueApiManager : BaseResourceApiManager<FarmHardwareIssue, FarmHardwareIssueResponseData, FarmHardwareIssueRequestData, GetObsFarmObjsParam>
    {
        public FarmHardwareIssueApiManager(FarmHardwareIssueApi api, FarmHardwareIssueManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "farms/hardwareissues")
        {
        }

        /// <summary>
        /// Fetches server changes for one farm and applies them locally, returning the
        /// base-produced event args. The same farmId goes into the request parameter and is passed
        /// separately to GetUpdatedDataAction. The token ct reaches only the api Get call, not the
        /// local writes.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // Scopes the server request to the given farm; no other filter field is set here.
            var param = new GetObsFarmObjsParam()
            {
                FarmId = farmId
            };

            // Server deletions are applied before updates, so a record both deleted and updated in
            // one batch ends up as the updated copy.
            return GetUpdatedDataAction(ResourceId, farmId, param, ToModel, (config, p) => mApi.Get(p, config, ct), null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Both writes go through the writable database handed to the callback,
                    // alongside the deleted and updated model lists and the api result, which goes
                    // unused here.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        /// <summary>
        /// Used both directly and as the converter passed into GetUpdatedDataAction; it delegates
        /// the whole mapping to the response object's own ToModel.
        /// </summary>
        protected override FarmHardwareIssue ToModel(FarmHardwareIssueResponseData responseData)
        {
            return responseData.ToModel();
        }

        /// <summary>
        /// Maps a local hardware issue to the request shape by calling the model's ToApiModel.
        /// </summary>
        protected override FarmHardwareIssueRequestData ToApiModel(FarmHardwareIssue model)
        {
            return model.ToApiModel();
        }
    }
}
