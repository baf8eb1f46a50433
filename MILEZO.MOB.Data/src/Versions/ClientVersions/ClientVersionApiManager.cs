/*
 * Fetches the minimum and current client versions from the version API without authentication and
 * caches them locally as two ClientVersion rows, one per mobile platform. A failed call returns
 * either a Cancelled result or the API's errors without touching the database. A successful call
 * writes both rows in one transaction and returns them. Exceptions anywhere in the flow go to the
 * base error handler instead of propagating.
 */
using MILEZO.MOB.Api.Versions.Client;
using MILEZO.MOB.Api.Versions.Server;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Versions.ServerVersions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Data;
using MOB.Common.Data;
using MOB.Common.DB;
using MOB.Common.Helper;
using MOB.Common.Http;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Versions.ClientVersions
{
    public class ClientVersionApiManager : BaseApiManager
    {
        private readonly ClientVersionApi mApi;

        public ClientVersionApiManager(ClientVersionApi api,
                                 IDatabaseService dbService,
                                 ApplicationSettings appSettings,
                                 IDataChangedNotifier dataChangedNotifier)
            : base(dbService, appSettings, dataChangedNotifier)
        {
            this.mApi = api;
        }

        public async Task<MilezoEventArgs<List<ClientVersion>>> Get(CancellationToken ct)
        {
            var result = new MilezoEventArgs<List<ClientVersion>>();
            try
            {
                var config = this.GetApiConfig(needAuthentication: false);
                var apiResult = await this.mApi.Get(config, ct);
                if (!apiResult.IsSuccess)
                {
                    if (apiResult.IsCancelled)
                    {
                        return new MilezoEventArgs<List<ClientVersion>>(ResultState.Cancelled);
                    }
                    result.AddErrors(this.GetErrorInfo(apiResult));
                    return result;
                }

                // Both inserts share one transaction that is committed only after both rows and
                // the result list are built.
                using (var unitOfWork = this.mDbService.CreateWritable(inTransaction: true))
                {
                    var iosItem = new ClientVersion();
                    // The row id is the lower-cased name of the response's IOS member, so each
                    // fetch replaces the same row through InsertOrReplace instead of adding
                    // another; the Android row follows the same scheme.
                    iosItem.Id = MembersOf<ClientVersionResponseData>.GetName(p => p.IOS).ToLower();
                    iosItem.Min = apiResult.Data.IOS.Min;
                    iosItem.MinStr = apiResult.Data.IOS.MinStr;
                    iosItem.Current = apiResult.Data.IOS.Current;
                    iosItem.CurrentStr = apiResult.Data.IOS.CurrentStr;

                    unitOfWork.Db.Connection.InsertOrReplace(iosItem);

                    var androidItem = new ClientVersion();
                    androidItem.Id = MembersOf<ClientVersionResponseData>.GetName(p => p.Android).ToLower();
                    androidItem.Min = apiResult.Data.Android.Min;
                    androidItem.MinStr = apiResult.Data.Android.MinStr;
                    androidItem.Current = apiResult.Data.Android.Current;
                    androidItem.CurrentStr = apiResult.Data.Android.CurrentStr;

                    unitOfWork.Db.Connection.InsertOrReplace(androidItem);

                    result.Data = new List<ClientVersion>();
                    result.Data.Add(iosItem);
                    result.Data.Add(androidItem);

                    unitOfWork.Commit();
                }
            }
            catch (Exception ex)
            {
                // result is passed by reference so the handler can add errors to, or replace, the
                // object that is returned below.
                this.HandleProcessResponseDataError(ex, ref result);
            }

            return result;
        }
    }
}
