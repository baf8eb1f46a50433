/*
 * Defines the farm-scoped Component record and its conversion to and from the server's request and
 * response shapes. ComponentApiManager pulls a farm's changed components through the API and turns
 * each response item into a Component with ToModel. It then hands the deleted and updated sets to
 * ComponentManager, which writes them into the local database within the given unit of work.
 * ToApiModel converts the other way, for models sent back to the server. BaseComponentProperty
 * lets properties of other records point at a Component and show it by name.
 */
using System;
using MILEZO.MOB.Api.Masterdata.Components;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Masterdata.Components.Property;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System.Collections.Generic;
using MOB.Common;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.Shared.Plugins.Main.Component;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.Masterdata.Components
{
	/// <summary>
	/// Base for properties on other records whose value is a Component. Its ResourceId is the same
	/// "masterdata/components" string the API manager is given, so both refer to one resource.
	/// </summary>
	public abstract class BaseComponentProperty<TObj> : BaseTypeObjectObjProperty<TObj, Component> where TObj : class
	{
		public override string ResourceId => "masterdata/components";
		
		protected BaseComponentProperty(ITypeObjectPropModelManager<Component> manager) : base(manager)
		{
            Metadata = new ObjMetadata
			{
				DisplayName = MasterDataPropertyStrings.ComponentPropertyName,
				ValueType = DataType.Object
			};
		}

        protected override string GetString(Component obj)
        {
            // A missing reference is shown as "-" instead of an empty string.
            return obj != null ? obj.Name : "-";
        }
	}

    /// <summary>
    /// Farm-scoped component record. The nullable ints hold the numeric values of the Category and
    /// Coccidiostat enums, and FeedSupplierId holds a GUID in string form.
    /// </summary>
    public class Component : BaseFarmModel
    {
        public string Name { get; set; }
        public int? Category { get; set; }
        public decimal? PercentageOfWheat { get; set; }
        public int? Coccidiostat { get; set;}
        public string FeedSupplierId { get; set; }
        public string ProductNumber { get; set; }
    }

    public class ComponentApiManager : BaseResourceApiManager<Component, ComponentResponseData, ComponentRequestData, GetFarmObjsParam>
    {
        public ComponentApiManager(ComponentApi api,
            ComponentManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "masterdata/components")
        {
        }

        /// <summary>
        /// Fetches one farm's changes and applies them locally. The returned task completes with
        /// the event args built by GetUpdatedDataAction.
        /// </summary>
        public System.Threading.Tasks.Task<MilezoEventArgs> GetUpdatedData(string farmId,
            System.Threading.CancellationToken ct)
        {
            // The resource id and the farm id are both passed on. The cancellation token reaches
            // only the API call inside the fetch delegate.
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
                    // Deletions are applied before updates, and both use the same writable unit of
                    // work that the base class hands in.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        protected override Component ToModel(ComponentResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override ComponentRequestData ToApiModel(Component model)
        {
            return ComponentRequestDataExtensions.ToApiModel(model);
        }
    }

    public static class ComponentResponseDataExtensions
    {
        public static Component ToModel(this ComponentResponseData responseData)
        {
            var model = new Component();

            DataParsingHelper.ParseCommonApiModel(model, responseData);

            // Id and FarmId are assigned after ParseCommonApiModel, so these GUID strings replace
            // anything the common parser wrote to those fields.
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.Name = responseData.Name;
            // The enum is kept as its underlying int, the form the model stores.
            model.Category = (int)responseData.Category;
            model.PercentageOfWheat = responseData.PercentageOfWheat;
            model.Coccidiostat = (int)responseData.Coccidiostat;
            model.FeedSupplierId = responseData.FeedSupplierId.ToString();
            model.ProductNumber = responseData.ProductNumber;

            return model;
        }
    }

    public static class ComponentRequestDataExtensions
    {
        public static ComponentRequestData ToApiModel(this Component requestData)
        {
            // Guid.Parse throws on an Id that is not a GUID string, so a model needs a valid Id
            // before it is sent. A null Category or Coccidiostat stays null in the request.
            var apiData = new ComponentRequestData
            {
                Id = Guid.Parse(requestData.Id),
                FarmId = DataParsingHelper.StringToNullableGuid(requestData.FarmId),
                Name = requestData.Name,
                Category = (Category?)requestData.Category,
                PercentageOfWheat = requestData.PercentageOfWheat,
                Coccidiostat = requestData.Coccidiostat != null ? (Coccidiostat?)requestData.Coccidiostat.GetValueOrDefault() : null,
                FeedSupplierId = DataParsingHelper.StringToNullableGuid(requestData.FeedSupplierId),
                ProductNumber = requestData.ProductNumber,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
            };

            return apiData;
        }
    }
}
