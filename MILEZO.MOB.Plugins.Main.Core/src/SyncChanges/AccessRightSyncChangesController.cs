/*
 * Pulls access-right changes from the server through the API manager, so this controller only
 * works in the inbound direction. Pushing local changes, the post-sync step and the
 * changed-property lookup are all empty: they return null or do nothing.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Data.AccessRights;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;

namespace MILEZO.MOB.Plugins.Main.Core.SyncChanges
{
  public class AccessRightSyncChangesController : BaseSyncChangesController
  {
    /// <summary>
    /// Source of the server-side access-right data; it is the only dependency.
    /// </summary>
    readonly AccessRightApiManager mApiManager;

    public AccessRightSyncChangesController(AccessRightApiManager apiManager)
    {
      mApiManager = apiManager;
    }

    /// <summary>
    /// The contextId argument is not forwarded, because GetUpdatedData here takes only the
    /// cancellation token.
    /// </summary>
    public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
    {
      return await mApiManager.GetUpdatedData(ct);
    }

    /// <summary>
    /// No outbound push exists for access rights, so no task is produced.
    /// </summary>
    protected override Task<MilezoEventArgs> SyncChangesToServerAction(
      MasterChangeInfo changesInfo,
      List<DetailChangeInfo> changeList,
      CancellationToken ct)
    {
      return null;
    }

    public override void PostSyncChangesAction(
      DatabaseUnitOfWork writableDb,
      MasterChangeInfo changesInfo,
      List<DetailChangeInfo> changeList)
    {
    }

    /// <summary>
    /// No local property list is built for access-right change records.
    /// </summary>
    public override List<IObjProperty> GetPropertyWithChangedData(
      DatabaseUnitOfWork readableDb,
      MasterChangeInfo changeInfo)
    {
      return null;
    }
  }
}
