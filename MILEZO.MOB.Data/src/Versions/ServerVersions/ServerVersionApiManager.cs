/*
 * Fetches the server version string without authentication, stores it in application settings
 * inside a transaction and returns it. Failures return a Cancelled result or the API's errors
 * before any setting changes, and exceptions go to the base error handler.
 */
using MILEZO.MOB.Api.Versions.Server;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Data.Settings;
using MOB.Common.Data;
using MOB.Common.DB;
using MOB.Common.Helper;
using MOB.Common.Http;
using System;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Versions.ClientVersions;
using MILEZO.Shared.Core.Data;

namespace MILEZO.MOB.Data.Versions.ServerVersions
{
    public class ServerVersionApiManager : BaseApiManager
    {
        private readonly ServerVersionApi mApi;

        public ServerVersionApiManager(ServerVersionApi api,
                                 ApplicationSettings appSettings,
                                 IDatabaseService dbService,
                                 IDataChangedNotifier dataChangedNotifier)
            : base(dbService, appSettings, dataChangedNotifier)
        {
            this.mApi = api;
        }

		public async Task<MilezoEventArgs<string>> Get(CancellationToken ct)
		{
            var result = new MilezoEventArgs<string>();
			try
			{
				var config = this.GetApiConfig(needAuthentication: false);
				var apiResult = await this.mApi.Get(config, ct);
				if (!apiResult.IsSuccess)
				{
					if (apiResult.IsCancelled)
					{
						return new MilezoEventArgs<string>(ResultState.Cancelled);
					}
					result.AddErrors(this.GetErrorInfo(apiResult));
					return result;
				}

				using (var unitOfWork = this.mDbService.CreateWritable(inTransaction: true))
				{
                    // The setting is changed in memory and persisted in the same transaction;
                    // result.Data is set only after Commit, so an exception during the write
                    // leaves Data unset.
                    this.mAppSettings.ServerVersion = apiResult.Data.Version;
                    this.mAppSettings.Update(unitOfWork.Db);
				    unitOfWork.Commit();
				}

                result.Data = apiResult.Data.Version;
			}
			catch (Exception ex)
			{
				// Passing result by reference lets the handler record the error on the object
				// returned below.
				this.HandleProcessResponseDataError(ex, ref result);
			}

            return result;
        }
    }
}
