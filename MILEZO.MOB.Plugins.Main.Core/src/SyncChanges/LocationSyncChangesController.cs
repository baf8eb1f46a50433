/*
 * Binds the generic resource sync base to Location types by storing LocationManager and
 * LocationApiManager in the inherited mModelManager and mApiManager fields. Only the server pull
 * is overridden here.
 */
using MILEZO.MOB.Api.Location.Locations;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Sync.Controller;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Api.Organization.Organizations;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;

namespace MILEZO.MOB.Plugins.Main.Core.SyncChanges
{
    public class LocationSyncChangesController : BaseResourceSyncChangesController<Location, LocationResponseData, LocationRequestData, Api.Param.GetFarmObjsParam>
    {
        public LocationSyncChangesController(LocationManager modelManager, LocationApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }
        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // Casts the inherited field back to LocationApiManager to reach GetUpdatedData; the
            // as-cast gives null if the field holds another type.
            return await (mApiManager as LocationApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
