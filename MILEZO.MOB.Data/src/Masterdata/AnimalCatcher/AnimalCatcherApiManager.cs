/*
 * Pulls animal catcher changes for one farm from the server and applies them to the local database
 * under the "masterdata/animalcatchers" resource path. The base class drives the fetch. This class
 * supplies the request parameter, the API call, the conversion from response to model and the
 * database step that runs afterward.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Masterdata.AnimalCatcher;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model;
using MOB.Common.DB;
using MOB.Common.Http;
using System.Threading;
using System.Threading.Tasks;
using DataStrings = MILEZO.MOB.Data.Resources.DataStrings;

namespace MILEZO.MOB.Data.Masterdata.AnimalCatcher
{
    public class AnimalCatcherApiManager : BaseResourceApiManager<AnimalCatcher, AnimalCatcherResponseData, AnimalCatcherRequestData, GetFarmObjsParam>
    {
        public AnimalCatcherApiManager(AnimalCatcherApi api, AnimalCatcherManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "masterdata/animalcatchers")
        {
        }

        /// <summary>
        /// The same farmId is passed both as the context id and inside the request parameter. ct
        /// goes to the API call, so cancelling it cancels the request.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            return GetUpdatedDataAction(ResourceId, farmId,
            reqParam: new GetObsFarmObjsParam
            {
                FarmId = farmId
            },
            toModelFunc: ToModel,
            apiFunc: (config, param) => mApi.Get(param, config, ct),
            afterDbAction: (deletedModels, updatedModels, writableDb, apiResult) =>
            {
                // Deletions are applied before updates, both on the same writable unit of work.
                mModelManager.DeleteLocalData(writableDb, deletedModels);
                mModelManager.UpdateLocalData(writableDb, updatedModels);
            });
        }

        /// <summary>
        /// Both conversions delegate to the extension methods in this namespace, so field mapping
        /// changes belong there.
        /// </summary>
        protected override AnimalCatcher ToModel(AnimalCatcherResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override AnimalCatcherRequestData ToApiModel(AnimalCatcher model)
        {
            return model.ToApiModel();
        }
    }
}
