/*
 * Holds the farm-scoped Disinfectant record: the model, its conversion to and from the API shapes,
 * the sync entry point and the local manager. DisinfectantApiManager fetches a farm's changed
 * disinfectants and converts each response item with ToModel. It then removes deleted ones and
 * writes updated ones through DisinfectantManager in one writable unit of work. The manager's
 * BySelectedFarm methods read SelectedFarm from ApplicationSettings at call time and pass it to
 * the base Create, Update and Delete. BaseDisinfectantProperty lets properties of other records
 * reference a Disinfectant and show it by name.
 */
using System;
using MILEZO.MOB.Api.Masterdata.Disinfectants;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Masterdata.Disinfectants.Property;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System.Collections.Generic;
using MOB.Common;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Farms;
using SQLite;

namespace MILEZO.MOB.Data.Masterdata.Disinfectants
{
	/// <summary>
	/// Base for properties on other records whose value is a Disinfectant. ResourceId matches the
	/// resource string given to the API manager and used as DisinfectantManager's ResourceType.
	/// </summary>
	public abstract class BaseDisinfectantProperty<TObj> : BaseTypeObjectObjProperty<TObj, Disinfectant> where TObj : class
	{
		public override string ResourceId => "masterdata/disinfectants";
		
		protected BaseDisinfectantProperty(ITypeObjectPropModelManager<Disinfectant> manager) : base(manager)
		{
            Metadata = new ObjMetadata
			{
				DisplayName = MasterDataPropertyStrings.DisinfectantPropertyName,
				ValueType = DataType.Object
			};
		}

        protected override string GetString(Disinfectant obj)
        {
            // A missing Disinfectant is shown as "-".
            return obj != null ? obj.Name : "-";
        }
	}

    /// <summary>
    /// Farm-scoped record that adds only a name and a free-text description to the base fields.
    /// </summary>
    public class Disinfectant : BaseFarmModel
    {
        public string Name { get; set; }
        public string Description { get; set; }
    }

    public class DisinfectantApiManager : BaseResourceApiManager<Disinfectant, DisinfectantResponseData, DisinfectantRequestData, GetFarmObjsParam>
    {
        public DisinfectantApiManager(DisinfectantApi api,
            DisinfectantManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "masterdata/disinfectants")
        {
        }

        /// <summary>
        /// Fetches one farm's changes and applies them. The cancellation token goes only to the API
        /// call, and the task carries the event args from GetUpdatedDataAction.
        /// </summary>
        public System.Threading.Tasks.Task<MilezoEventArgs> GetUpdatedData(string farmId,
            System.Threading.CancellationToken ct)
        {
            return GetUpdatedDataAction(ResourceId,
                farmId,
                new GetObsFarmObjsParam {FarmId = farmId},
                responseData => responseData.ToModel(),
                (config, param) => mApi.Get(param, config, ct),
                null,
                (deletedModels,
                    updatedModels,
                    writableDb,
                    apiResult) =>
                {
                    // Deletions run before updates on the same writable unit of work.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        protected override Disinfectant ToModel(DisinfectantResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override DisinfectantRequestData ToApiModel(Disinfectant model)
        {
            return DisinfectantRequestDataExtensions.ToApiModel(model);
        }
    }

    public static class DisinfectantResponseDataExtensions
    {
        public static Disinfectant ToModel(this DisinfectantResponseData responseData)
        {
            var model = new Disinfectant();

            DataParsingHelper.ParseCommonApiModel(model, responseData);

            // Id and FarmId are assigned after ParseCommonApiModel, so they replace anything the
            // common parser set for them.
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.Name = responseData.Name;
            model.Description = responseData.Description;

            return model;
        }
    }

    public static class DisinfectantRequestDataExtensions
    {
        public static DisinfectantRequestData ToApiModel(this Disinfectant requestData)
        {
            // Guid.Parse throws if Id is not a GUID string, while FarmId goes through
            // StringToNullableGuid. The model's CreatedTime and ModifiedTime become Ctime and
            // Mtime.
            var apiData = new DisinfectantRequestData
            {
                Id = Guid.Parse(requestData.Id),
                FarmId = DataParsingHelper.StringToNullableGuid(requestData.FarmId),
                Name = requestData.Name,
                Description = requestData.Description,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };

            return apiData;
        }
    }

    public class DisinfectantManager : BaseLocalChangesModelManager<Disinfectant>, IFarmContextModelManager<Disinfectant>
    {
        /// <summary>
        /// Source of SelectedFarm for all farm-scoped queries and changes.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;

        private readonly FarmManager mFarmManager;

        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public DisinfectantManager(ISyncService dataSyncService, IDatabaseService dbService, FarmManager farmManager, FarmTimeZoneHelper farmTimeZoneHelper, ApplicationSettings appSettings) : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;

            mFarmManager = farmManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
	
            PluginType = "MasterDataCore";
            UiPluginType = "MasterDataCore";
            // The resource type is the literal resource string, the same one the API manager and
            // BaseDisinfectantProperty use.
            ResourceType = "masterdata/disinfectants";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // Built fresh on each call, so property objects are never shared between callers.
            var list = new List<IObjProperty>
            {
                new IdProperty(),
                new NameProperty(),
                new FarmIdProperty(mFarmManager),
                new DescriptionProperty(),
                new CreatedTimeProperty(mFarmTimeZoneHelper),
                new ModifiedTimeProperty(mFarmTimeZoneHelper)
            };

            return list;
        }

        public TableQuery<Disinfectant> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // Returns only rows for the farm selected at the moment of the call.
            return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            // Each BySelectedFarm method forwards to the base overload with the current
            // SelectedFarm, so a new selection applies from the next call.
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, Disinfectant model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<Disinfectant> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }
        
        public MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            // Deletes the farm's rows from Db and then from MergedDb and adds the two counts. For
            // example, 4 in Db plus 0 in MergedDb returns 4.
            var db = writableDb.Db.Connection;

            var deletedCount = db.Table<Disinfectant>().Delete(x => x.FarmId == contextId);

            var mergedDb = writableDb.MergedDb.Connection;

            deletedCount += mergedDb.Table<Disinfectant>().Delete(x => x.FarmId == contextId);

            return deletedCount;
        }
    }
}
