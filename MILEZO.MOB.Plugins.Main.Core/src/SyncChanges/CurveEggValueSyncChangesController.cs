/*
 * Pulls curve egg values from the server for a given context through the API manager. The push,
 * post-sync and changed-property overrides are empty, so no local edits of this type travel back
 * to the server.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Data.CurveProfiles.EggValues;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;

namespace MILEZO.MOB.Plugins.Main.Core.SyncChanges
{
  public class CurveEggValueSyncChangesController : BaseSyncChangesController
  {
    /// <summary>
    /// The only dependency; it performs the server fetch.
    /// </summary>
    readonly CurveEggValueApiManager mApiManager;

    public CurveEggValueSyncChangesController(
      CurveEggValueApiManager apiManager)
    {
      mApiManager = apiManager;
    }

    public override async Task<MilezoEventArgs> SyncChangesFromServer(
      string contextId,
      CancellationToken ct)
    {
      // The contextId is forwarded, so the update request is scoped to that context.
      return await mApiManager.GetUpdatedData(contextId, ct);
    }

    /// <summary>
    /// Outbound sync is not implemented for egg values; no task is produced.
    /// </summary>
    protected override Task<MilezoEventArgs> SyncChangesToServerAction(
      MasterChangeInfo changesInfo,
      List<DetailChangeInfo> changeList,
      CancellationToken ct)
    {
      return null;
    }

    /// <summary>
    /// Nothing is done locally after a sync of this type.
    /// </summary>
    public override void PostSyncChangesAction(
      DatabaseUnitOfWork writableDb,
      MasterChangeInfo changesInfo,
      List<DetailChangeInfo> changeList)
    {
    }

    /// <summary>
    /// No changed properties are reconstructed for egg-value change records.
    /// </summary>
    public override List<IObjProperty> GetPropertyWithChangedData(
      DatabaseUnitOfWork readableDb,
      MasterChangeInfo changesInfo)
    {
      return null;
    }
  }
}
