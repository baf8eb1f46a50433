/*
 * Gives the generic resource sync base the Organization managers through its inherited fields and
 * overrides only the server pull.
 */
using MILEZO.MOB.Api.Organization.Organizations;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.Sync.Controller;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.Core.SyncChanges
{
    public class OrganizationSyncChangesController : BaseResourceSyncChangesController<Organization, OrganizationResponseData, OrganizationRequestData, Api.Param.GetObjsParam>
    {
        public OrganizationSyncChangesController(OrganizationManager modelManager, OrganizationApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }
        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // contextId is dropped; GetUpdatedData gets only the token, through an as-cast that
            // relies on the constructor's assignment.
            return await (mApiManager as OrganizationApiManager).GetUpdatedData(ct);
        }
    }
}
