/*
 * Keeps duck broiler notes in step between the server and the local database.
 * DuckBroilerNoteApiManager fetches a farm's notes and turns each response item into a
 * DuckBroilerNote with the ToModel extension. It then hands the deleted and updated sets to
 * DuckBroilerNoteManager, which removes and writes them locally. In the other direction,
 * ToApiModel builds the request object from a local note. The manager also lists the properties a
 * note exposes, and both managers name the same "duck/notes" resource.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions;
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Production.Note;
using MILEZO.MOB.Data.Model;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Notes
{
    public class DuckBroilerNote : BaseFarmModel, INote
    {
        public string   LocationId       { get; set; }
        public long?    ActivityTick     { get; set; }
        public string   Note             { get; set; }
    }

    /// <summary>
    /// Binds the note model, its response and request types and the daily-input query parameter to
    /// the shared resource sync logic in the base class.
    /// </summary>
    public class DuckBroilerNoteApiManager
        : BaseResourceApiManager<DuckBroilerNote, DuckBroilerNoteResponseData, DuckBroilerNoteRequestData, DailyInputGetObjsParam>
        , IFarmSyncApiManager
    {
        /// <summary>
        /// The "duck/notes" id given to the base matches the ResourceType set in
        /// DuckBroilerNoteManager, so both sides name the same resource.
        /// </summary>
        public DuckBroilerNoteApiManager(
                            DuckBroilerNoteApi api,
                            DuckBroilerNoteManager modelManager,
                            IDatabaseService dbService,
                            ApplicationSettings appSettings,
                            IDataChangedNotifier dataChangedNotifier) 
                    : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "duck/notes")
        { }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // The query carries only the farm id. ToModel is passed as the converter, and the
            // fetch lambda forwards the caller's cancellation token to the API call. The last
            // lambda is the step that applies the results to the local store.
            return GetUpdatedDataAction<DailyInputGetObjsParam>(ResourceId, farmId, new DailyInputGetObjsParam { FarmId = farmId },
                                ToModel,
                                (config, param) => mApi.Get(param, config, ct),
                                null,
                                (deletedModels, updatedModels, writableDb, apiResult) =>
                                {
                                    // Deletions are applied before updates, on the same writable
                                    // database handle.
                                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                                });
        }

        protected override DuckBroilerNote ToModel(DuckBroilerNoteResponseData responseData) => responseData.ToModel();

        protected override DuckBroilerNoteRequestData ToApiModel(DuckBroilerNote model) => model.ToApiModel();
    }
}

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Notes
{
    public static class DuckBroilerNoteResponseDataExtensions
    {
        public static DuckBroilerNote ToModel(this DuckBroilerNoteResponseData responseData)
        {
            var model = new DuckBroilerNote();

            // Common fields are filled first, so the explicit Id and FarmId assignments below
            // override anything set here.
            model.ParseCommonApiModel(responseData);
            // A Guid becomes its hyphenated 36-character text form, and ToApiModel parses that
            // text back, so an id round-trips unchanged.
            model.Id            = responseData.Id.ToString();
            model.FarmId        = responseData.FarmId.ToString();
            model.LocationId    = responseData.LocationId.ToString();
            model.Note          = responseData.Note;
            model.ActivityTick  = responseData.ActivityTick;
            return model;
        }
    }
}

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Notes
{
    public static class DuckBroilerNoteRequestDataExtensions
    {
        public static DuckBroilerNoteRequestData ToApiModel(this DuckBroilerNote requestData)
        {
            // Guid.Parse throws if Id is null or not GUID text, so a note needs a valid id before
            // it is sent. FarmId is not copied into the request.
            var apiModel = new DuckBroilerNoteRequestData
            {
                Id           = Guid.Parse(requestData.Id),
                LocationId   = requestData.LocationId.StringToNullableGuid(),
                ActivityTick = requestData.ActivityTick,
                Note         = requestData.Note,
                Ctime        = requestData.CreatedTime,
                Mtime        = requestData.ModifiedTime
            };

            return apiModel;
        }
    }
}

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Notes
{
    //Manager
    public class DuckBroilerNoteManager : BaseProductionDailyInputModelManager<DuckBroilerNote>
    {
        public DuckBroilerNoteManager(
                    ISyncService dataSyncService,
                    IDatabaseService dbService,
                    ApplicationSettings appSettings,
                    FarmTimeZoneHelper farmTimeZoneHelper) : base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            PluginType    = "ProductionsCore";
            UiPluginType  = "ProductionsCore";
            ResourceType  = "duck/notes";
        }

        /// <summary>
        /// A new list is built on each call. The activity tick and the modified and created times
        /// get the farm time zone helper, and NoteObjectInfo supplies metadata for the activity
        /// tick and the note text.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            var objectInfo = new NoteObjectInfo();

            return new List<IObjProperty>
            {
                new IdProperty<DuckBroilerNote>(),
                new ActivityTickProperty<DuckBroilerNote>(mFarmTimeZoneHelper, objectInfo.ActivityTick),
                new NoteProperty<DuckBroilerNote>(objectInfo.Note),
                new LocationIdProperty<DuckBroilerNote>(),
                new ModifiedTimeProperty<DuckBroilerNote>(mFarmTimeZoneHelper),
                new CreatedTimeProperty<DuckBroilerNote>(mFarmTimeZoneHelper)
            };
        }
    }
}
