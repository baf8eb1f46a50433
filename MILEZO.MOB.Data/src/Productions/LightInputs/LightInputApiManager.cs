/*
 * Keeps light-input records in step between the server and the local database, and posts new
 * entries. GetUpdatedData builds a farm-scoped parameter and hands the base class three things: a
 * request function, the ToModel converter, and a callback that applies deleted and updated records
 * to the writable database. Post converts models to request data, sends them in one call and
 * converts the returned records back to models. ToModel and ToApiModel only forward to the
 * extension methods in the sibling extension classes.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.LightInputs;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Http;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Productions.LightInputs
{
    public class LightInputApiManager : BaseResourceApiManager<LightInput, LightInputResponseData, LightInputRequestData, GetObsFarmObjsParam>
    {
        public LightInputApiManager(
            LightInputApi api,
            LightInputManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            Integrity.IDataChangedNotifier dataChangedNotifier) :
            base(api, modelManager, dbService, appSettings, dataChangedNotifier, "production/lightinputs")
        {
        }

        public async Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var apiParam = new GetObsFarmObjsParam
            {
                FarmId = farmId
            };
            // Local function captures ct, so the base class can issue the GET with its own config
            // and parameter while cancellation still follows the caller's token.
            Task<ApiEventArgs<ResponseDataContainer<LightInputResponseData>>> req(HttpConfig config, GetObsFarmObjsParam param)
            {
                return this.mApi.Get(param, config, ct);
            }
            ;
            var syncResult = await this.GetUpdatedDataAction(ResourceId, farmId, apiParam, ToModel, req, null,
            (deletedModels, updatedModels, writableDb, apiResult) =>
            {
                this.mModelManager.DeleteLocalData(writableDb, deletedModels);
                this.mModelManager.UpdateLocalData(writableDb, updatedModels);
            });
            return syncResult;
        }

        /// <summary>
        /// Returns Cancelled when the call was cancelled and the error info for any other failure.
        /// On success it returns the server's records converted to LightInput, leaving Data unset
        /// when the response has none.
        /// </summary>
        public async Task<MilezoEventArgs<List<LightInput>>> Post(List<LightInput> reqData, CancellationToken ct)
        {

            var config = GetApiConfig(true);

            // Guid.Parse inside ToApiModel throws FormatException here if any Id is not guid text,
            // before anything is sent.
            var apiReqData = reqData.Select(x => x.ToApiModel()).ToList();

            var response = await (this.mApi as LightInputApi).Post(apiReqData, config, ct);

            if (!response.IsSuccess)
            {
                return response.IsCancelled ?
                    new MilezoEventArgs<List<LightInput>>(global::MOB.Common.Data.ResultState.Cancelled) :
                    new MilezoEventArgs<List<LightInput>>(this.GetErrorInfo(response));
            }

            var result = new MilezoEventArgs<List<LightInput>>();
            try
            {
                if (response != null && response.Data != null)
                {
                    result.Data = response.Data.Select(x => x.ToModel()).ToList();
                }
            }
            catch (System.Exception ex)
            {
                // A conversion exception does not propagate. It is passed, together with result by
                // ref, to HandleProcessResponseDataError, and whatever result holds afterwards is
                // returned.
                HandleProcessResponseDataError(ex, ref result);
            }
            return result;
        }

        protected override LightInput ToModel(LightInputResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override LightInputRequestData ToApiModel(LightInput model)
        {
            return model.ToApiModel();
        }
    }
}
