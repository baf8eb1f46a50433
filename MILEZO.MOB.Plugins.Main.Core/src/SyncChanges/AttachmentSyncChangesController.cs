/*
 * Syncs attachments in both directions. Pulling fetches updated data for a context. Pushing
 * dispatches on the change subtype: a create posts a model rebuilt from the detail changes, a
 * delete sends the object id with the last update ticks, and an update only logs a warning. After
 * a push, PostSyncChangesAction handles create-specific work by status, then always refreshes the
 * local record through the model manager. GetPropertyWithChangedData rebuilds bound properties
 * from the stored detail rows of one master change.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Attachments;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.Util;

namespace MILEZO.MOB.Plugins.Main.Core.SyncChanges
{
  public class AttachmentSyncChangesController : BaseSyncChangesController
  {
    /// <summary>
    /// Builds models from change rows, reads stored records and supplies property lists.
    /// </summary>
    readonly AttachmentManager mModelManager;
    /// <summary>
    /// Sends posts, deletes and update fetches to the server.
    /// </summary>
    readonly AttachmentApiManager mApiManager;
    /// <summary>
    /// File copy and delete, used when moving attachment files after a create.
    /// </summary>
    readonly IInputOutputHelper mInputOutputHelper;

    public AttachmentSyncChangesController(
      AttachmentManager modelManager,
      AttachmentApiManager apiManager,
      IInputOutputHelper inputOutputHelper)
    {
      mModelManager = modelManager;
      mApiManager = apiManager;
      mInputOutputHelper = inputOutputHelper;
    }

    public override async Task<MilezoEventArgs> SyncChangesFromServer(
      string contextId,
      CancellationToken ct)
    {
      return await mApiManager.GetUpdatedData(contextId, ct);
    }

    protected override Task<MilezoEventArgs> SyncChangesToServerAction(
      MasterChangeInfo changeInfo,
      List<DetailChangeInfo> changeList,
      CancellationToken ct)
    {
      // SubType is stored as a number and cast to the enum; any value outside the three cases
      // falls through to the final null.
      switch ((ChangesSubType) changeInfo.SubType)
      {
        case ChangesSubType.Create:
          return SyncCreateAction(changeInfo, changeList, ct);

        case ChangesSubType.Update:
          // Not possible for attachments.
          D.LogW("Update not possible.");
          // Breaking here leads to the null return below, so no server call is made for updates.
          break;

        case ChangesSubType.Delete:
          return SyncDeleteAction(changeInfo, ct);
      }
      return null;
    }

    async Task<MilezoEventArgs> SyncCreateAction(
      MasterChangeInfo changeInfo,
      List<DetailChangeInfo> changeList,
      CancellationToken ct)
    {
      var modelData = mModelManager.PopulateModelFromChanges(changeInfo, changeList);
      // The ?? operator keeps a time that came from the change rows and falls back to the master
      // record's ticks otherwise. For example, a create without a CreatedTime change gets
      // changeInfo.CreatedTicks.
      modelData.CreatedTime = modelData.CreatedTime ?? changeInfo.CreatedTicks;
      modelData.ModifiedTime = modelData.ModifiedTime ?? changeInfo.LastUpdateTicks;

      return await mApiManager.Post(modelData, ct);
    }

    async Task<MilezoEventArgs> SyncDeleteAction(
      MasterChangeInfo changeInfo,
      CancellationToken ct)
    {
      // A delete needs only the object id and the last update ticks; the detail changes are not
      // read.
      return await mApiManager.Delete(changeInfo.ObjectId, changeInfo.LastUpdateTicks, ct);
    }

    public override void PostSyncChangesAction(
      DatabaseUnitOfWork writableDb,
      MasterChangeInfo changeInfo,
      List<DetailChangeInfo> changeList)
    {
      switch ((ChangesSubType) changeInfo.SubType)
      {
        case ChangesSubType.Create:
          HandlePostSyncCreate(writableDb, changeInfo, changeList);
          break;

        case ChangesSubType.Update:
          // Not possible for attachments.
          break;

        case ChangesSubType.Delete:
          break;
      }
      // This runs after the switch for every subtype, including delete and update.
      mModelManager.UpdateLocalData(writableDb, changeInfo.ObjectId);
    }

    void HandlePostSyncCreate(DatabaseUnitOfWork writableDb, MasterChangeInfo changeInfo,
      List<DetailChangeInfo> changeList)
    {
      // Rebuilds an Attachment by matching each change's PropertyId to a property's Metadata.Id.
      // The break stops at the first match per change, and changes with no matching property are
      // ignored.
      if (changeInfo.Status == 2)
      {
        var attachment = new Attachment();
        var propertyList = mModelManager.GetPropertyList().Cast<BaseObjProperty<Attachment>>().ToList();

        foreach (var change in changeList)
        {
          foreach (var property in propertyList)
          {
            if (change.PropertyId == property.Metadata.Id)
            {
              // Binding Obj first means setting Value writes into this attachment instance.
              property.Obj = attachment;
              property.Value = change.Value;
              property.Initialize();
              break;
            }
          }
        }

        // The stored record is read in the same writable unit of work so that its paths can be
        // compared. The copy overwrites the local path and must come before the delete, or the
        // file would be lost.
        var data = mModelManager.GetData(writableDb, changeInfo.ObjectId);
        if (data.TemporaryFilePath != data.LocalFilePath)
        {
          mInputOutputHelper.CopyFile(attachment.TemporaryFilePath, data.LocalFilePath, true);
          mInputOutputHelper.DeleteFile(attachment.TemporaryFilePath);
        }
      }
      else if (changeInfo.Status == 3)
      {
        // Same matching loop as above, but Initialize runs before Value is assigned.
        var attachment = new Attachment();
        var propertyList = mModelManager.GetPropertyList().Cast<BaseObjProperty<Attachment>>().ToList();

        foreach (var change in changeList)
        {
          foreach (var property in propertyList)
          {
            if (change.PropertyId == property.Metadata.Id)
            {
              property.Obj = attachment;
              property.Initialize();

              property.Value = change.Value;
              break;
            }
          }
        }
      }
    }

    public override List<IObjProperty> GetPropertyWithChangedData(
      DatabaseUnitOfWork readableDb,
      MasterChangeInfo changeInfo)
    {
      // Detail rows are looked up by the master change's own Id, not by ObjectId.
      var changes = mModelManager.GetDetailChanges(readableDb, changeInfo.Id);
      var propertyList = new List<IObjProperty>();

      // A fresh attachment that carries only the object id; the properties bind to it when they
      // are initialized.
      var attachment = new Attachment();
      attachment.Id = changeInfo.ObjectId;
      var attachmentPropertyList = mModelManager.GetPropertyListAndInit(attachment);

      foreach (var change in changes)
      {
        // Changes whose PropertyId matches no attachment property are dropped from the result.
        var property = attachmentPropertyList
          .FirstOrDefault(i => i.Metadata.Id == change.PropertyId);
        if (property != null)
        {
          property.Value = change.Value;
          propertyList.Add(property);
        }
      }

      return propertyList;
    }
  }
}
