/*
 * Plugs UiSetting types into the generic resource sync base by setting its inherited model and api
 * manager fields, and overrides only the server pull.
 */
using MILEZO.MOB.Api.Settings;
using MILEZO.MOB.Data.Sync.Controller;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Settings;

namespace MILEZO.MOB.Plugins.Main.Core.SyncChanges
{
    public class UiSettingSyncChangesController : BaseResourceSyncChangesController<UiSetting, UiSettingResponseData, UiSettingRequestData, Api.Param.GetFarmObjsParam>
    {
        public UiSettingSyncChangesController(UiSettingManager modelManager, UiSettingApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }
        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // Passes contextId to UiSettingApiManager.GetUpdatedData via an as-cast, which yields
            // null unless mApiManager keeps the constructor's value.
            return await (mApiManager as UiSettingApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
