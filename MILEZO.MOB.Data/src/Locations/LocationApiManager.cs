/*
 * Fetches location records for one farm from the location API and writes the returned changes into
 * the local database. It also converts between the Location model and its API request and response
 * shapes. The shared fetch-and-save flow lives in BaseResourceApiManager, and this class supplies
 * the fetch call, the response conversion and the local write step.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Location.Locations;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Locations
{
    public class LocationApiManager
        : BaseResourceApiManager<Location, LocationResponseData, LocationRequestData, GetFarmObjsParam>
    {
        /// <summary>
        /// The resource name "locations" passed to the base is the same string LocationManager uses
        /// as its ResourceType.
        /// </summary>
        public LocationApiManager(
            LocationApi api,
            LocationManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "locations")
        {
        }

        #region Get From Api

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var getFarmObjsParam = new GetFarmObjsParam();
            getFarmObjsParam.FarmId = farmId;

            // The save callback deletes before it updates, and both calls use the writable unit of
            // work that the base flow hands in.
            return GetUpdatedDataAction(this.ResourceId, farmId, getFarmObjsParam,
                resData => resData.ToModel(),
                (httpConfig, param) =>
                {
                    return mApi.Get(param, httpConfig, ct);
                },
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        protected override Location ToModel(LocationResponseData responseData)
        {
            return responseData.ToModel();
        }

        #endregion

        #region Send to Api

        protected override LocationRequestData ToApiModel(Location model)
        {
            return model.ToApiModel();
        }

        #endregion
    }
}
