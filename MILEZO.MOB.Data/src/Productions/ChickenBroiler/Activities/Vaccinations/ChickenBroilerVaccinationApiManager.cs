using System.Threading.Tasks;
using System.Threading;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Vaccinations;
using MILEZO.MOB.Api.Param;
using MOB.Common.DB;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Integrity;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Vaccinations
{
  /// <summary>
  /// Api implementation for chicken vaccinations
  /// </summary>
  public class ChickenBroilerVaccinationApiManager : BaseResourceApiManager<ChickenBroilerVaccination,
                                                                      ChickenBroilerVaccinationResponseData,
                                                                      ChickenBroilerVaccinationRequestData,
                                                                      GetObsFarmObjsParam>, IFarmSyncApiManager
  {
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="ChickenBroilerVaccinationApiManager"/> class.
    /// </summary>
    /// <param name="api">API object</param>
    /// <param name="modelManager">Model manager instance</param>
    /// <param name="dbService">Database service instance</param>
    /// <param name="appSettings">Application settings</param>
    /// <param name="dataChangedNotifier">Manager for data changed notification</param>
    public ChickenBroilerVaccinationApiManager(ChickenBroilerVaccinationApi api,
                                         ChickenBroilerVaccinationManager modelManager,
                                         IDatabaseService dbService,
                                         ApplicationSettings appSettings,
                                         IDataChangedNotifier dataChangedNotifier)
      : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "broiler/vaccinations")
    {

    }
    #endregion Constructor

    /// <summary>
    /// Get new or updated data from the server
    /// </summary>
    /// <param name="farmId">Farm id</param>
    /// <param name="ct">Cancellaltion token</param>
    /// <returns>Awaitable task</returns>
    public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
    {
      // Only the farm id is set, so the download covers every vaccination of that farm the server
      // reports as changed.
      GetObsFarmObjsParam farmParam = new GetObsFarmObjsParam()
      {
        FarmId = farmId
      };

      // No extra step runs before the write; the write callback gets the deleted and updated
      // models together with one writable database.
      return GetUpdatedDataAction(ResourceId, farmId, farmParam, ToModel, (config, param) => mApi.Get(param, config, ct),
             null, (deletedModels, updatedModels, writableDb, apiResult)
             =>
      {
        // Deletions run before updates on the same connection, so a record present in both lists
        // ends up stored with its updated values.
        mModelManager.DeleteLocalData(writableDb, deletedModels);
        mModelManager.UpdateLocalData(writableDb, updatedModels);
      });
    }

    protected override ChickenBroilerVaccination ToModel(ChickenBroilerVaccinationResponseData responseData)
    {
      // Converts a server record into the local model through the mapping extension.
      return responseData.ToModel();
    }

    protected override ChickenBroilerVaccinationRequestData ToApiModel(ChickenBroilerVaccination model)
    {
      // Converts a local model into the upload format through the mapping extension.
      return model.ToApiModel();
    }
  }
}
