/*
 * Keeps farm visits for one farm in step between the server API and the local database. FarmVisit
 * holds a visit: an optional activity time in ticks and a description. GetUpdatedData builds a
 * request scoped to one farm and passes the base class two callbacks: one that fetches from the
 * API and one that writes the result into a writable database unit. ToModel and ToApiModel hand
 * the conversion to the extension mappers in the sibling files.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Farm.Activities.Visits;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core;
using MOB.Common;
using MOB.Common.DB;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Farms.Activities.Visits
{
  public class FarmVisit : BaseFarmModel
  {
    public long? ActivityTick { get; set; }
    public string Description { get; set; }
  }

  public class FarmVisitApiManager : BaseResourceApiManager<FarmVisit, FarmVisitResponseData, FarmVisitRequestData, GetObsFarmObjsParam>
  {
    public FarmVisitApiManager(
            FarmVisitApi api
            , FarmVisitManager modelManager
            , IDatabaseService dbService
            , ApplicationSettings appSettings
            , IDataChangedNotifier dataChangedNotifier
    )
        : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "farms/visits")
    {
    }

    /// <summary>
    /// The farmId goes both into the request parameter and, alongside ResourceId, as its own
    /// argument to the base action.
    /// </summary>
    public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
    {
      var requestParam = new GetObsFarmObjsParam()
      {
        FarmId = farmId
      };

      return GetUpdatedDataAction<GetObsFarmObjsParam>(ResourceId, farmId, requestParam, ToModel,
          (config, param) =>
          {
            // The caller's cancellation token is captured by this lambda, so cancelling it reaches
            // the API call.
            return mApi.Get(param, config, ct);
          },
          null,
          (List<FarmVisit> deletedModels, List<FarmVisit> updatedModels, DatabaseUnitOfWork writableDb, ApiEventArgs<ResponseDataContainer<FarmVisitResponseData>> apiResult) =>
          {
            // Deletes run before updates, and both use the same writableDb unit passed in by the
            // base action.
            mModelManager.DeleteLocalData(writableDb, deletedModels);
            mModelManager.UpdateLocalData(writableDb, updatedModels);
          }
        );
    }

    protected override FarmVisit ToModel(FarmVisitResponseData responseData)
    {
      return responseData.ToModel();
    }

    protected override FarmVisitRequestData ToApiModel(FarmVisit model)
    {
      return model.ToApiModel();
    }
  }
}
