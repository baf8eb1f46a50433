/*
 * Posts a list of changed-resource items to the server and turns the reply into the local item
 * type. Post converts each item to its request shape and calls the API with a config from the base
 * class. It returns a result that is cancelled, carries error information, or carries the
 * converted list.
 */
using MILEZO.MOB.Api.ChangedResources;
using MOB.Common.DB;
using System.Collections.Generic;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using System.Threading.Tasks;
using System.Threading;
using System;
using System.Linq;
using MOB.Common.Http;
using MILEZO.MOB.Api;

namespace MILEZO.MOB.Data.ChangedResources
{
    public class ChangedResourceApiManager : BaseApiManager
    {
        private readonly ChangedResourceApi mApi;
        public ChangedResourceApiManager(ChangedResourceApi api, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(dbService, appSettings, dataChangedNotifier)
        {
            mApi = api;
        }
        public async Task<MilezoEventArgs<List<ChangedResourceItem>>> Post(List<ChangedResourceItem> reqData, CancellationToken ct)
        {
            var config = GetApiConfig(true);
            var requestDataList = reqData.Select(x => x.ToApiModel()).ToList();
            var apiResult = await mApi.Post(requestDataList, config, ct);
            // A failed call yields either a cancelled result or an error result, and no data is
            // converted in either case.
            if (!apiResult.IsSuccess)
            {
                if (apiResult.IsCancelled)
                {
                    return new MilezoEventArgs<List<ChangedResourceItem>>(global::MOB.Common.Data.ResultState.Cancelled);
                }

                return new MilezoEventArgs<List<ChangedResourceItem>>(GetErrorInfo(apiResult));
            }

            var milezoEvtArgs = new MilezoEventArgs<List<ChangedResourceItem>>();
            // Conversion errors are caught and recorded on the result by the base handler instead
            // of being thrown to the caller.
            try
            {
                // A successful reply with no data leaves Data unset.
                if (apiResult != null && apiResult.Data != null)
                {
                    milezoEvtArgs.Data = apiResult.Data.Select(x => x.ToModel()).ToList();
                }
            }
            catch (Exception ex)
            {
                HandleProcessResponseDataError(ex, ref milezoEvtArgs);
            }
            return milezoEvtArgs;
        }
        protected List<ChangedResourceItem> ToModel(List<ChangedResourceResponseData> responseData)
        {
            return responseData.Select(x => x.ToModel()).ToList();
        }
    }
}
