using System.Threading.Tasks;
using System.Threading;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Treatments;
using MILEZO.MOB.Api.Param;
using MOB.Common.DB;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Integrity;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Treatments
{
  /// <summary>
  /// Api manager for updated/insert Chiken treatments
  /// </summary>
  public class ChickenBroilerTreatmentApiManager : BaseResourceApiManager<ChickenBroilerTreatment,
                                                                    ChickenBroilerTreatmentResponseData,
                                                                    ChickenBroilerTreatmentRequestData,
                                                                    GetObsFarmObjsParam>, IFarmSyncApiManager
  {
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="ChickenBroilerTreatmentApiManager"/> class.
    /// </summary>
    /// <param name="api">API object</param>
    /// <param name="modelManager">Model manager instance</param>
    /// <param name="dbService">Database service instance</param>
    /// <param name="appSettings">Application settings</param>
    /// <param name="dataChangedNotifier">Manager for data changed notification</param>
    public ChickenBroilerTreatmentApiManager(ChickenBroilerTreatmentApi api,
                                         ChickenBroilerTreatmentManager modelManager,
                                         IDatabaseService dbService,
                                         ApplicationSettings appSettings,
                                         IDataChangedNotifier dataChangedNotifier)
      : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "broiler/treatments")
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
      // Only the farm id is set, so the request covers every treatment of that farm the server
      // reports as changed.
      GetObsFarmObjsParam farmParam = new GetObsFarmObjsParam()
      {
        FarmId = farmId
      };

      // No extra step runs before the write; both lists are applied through one writable database
      // in the callback.
      return GetUpdatedDataAction(ResourceId, farmId, farmParam, ToModel, (config, param) => mApi.Get(param, config, ct),
             null, (deletedModels, updatedModels, writableDb, apiResult)
             =>
      {
        // Deletions run before updates, so a record in both lists ends up stored with its updated
        // values.
        mModelManager.DeleteLocalData(writableDb, deletedModels);
        mModelManager.UpdateLocalData(writableDb, updatedModels);
      });
    }

    /// <summary>
    /// Converts a server record into the local model through the mapping extension.
    /// </summary>
    protected override ChickenBroilerTreatment ToModel(ChickenBroilerTreatmentResponseData responseData)
    {
      return responseData.ToModel();
    }

    /// <summary>
    /// Converts a local model into the upload format through the mapping extension.
    /// </summary>
    protected override ChickenBroilerTreatmentRequestData ToApiModel(ChickenBroilerTreatment model)
    {
      return model.ToApiModel();
    }
  }
}
