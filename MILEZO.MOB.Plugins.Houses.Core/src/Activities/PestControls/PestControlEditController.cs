/*
 * Loads an existing pest-control activity for editing, and writes back changes or deletes it.
 * GetData reads the row by id and fails with a null-object error when it is missing. SetData
 * validates the model and sends only the dirty properties to an update for the selected farm.
 * DeleteData removes the row by id. Each write opens a writable unit of work and commits before
 * returning the change info. The property list always locks the location, and locks everything
 * when write permission is missing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Locations.Activities.PestControls;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.Houses.Core.Activities;

using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using MOB.Common.Util;

using System.Linq;

namespace MILEZO.MOB.Plugins.Houses.Core.Activities.PestControls
{
    public class PestControlEditController : CoreController, IHouseActivityEditController<LocationPestControl>
    {
        private readonly IDatabaseService mDbService;
        private readonly LocationPestControlManager mPestControlManager;

        public string Title => Resources.HousesStrings.PestControl_Title;
        public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY);

        public PestControlEditController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, LocationPestControlManager pestControlManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mPestControlManager = pestControlManager;
        }

        public Task<MilezoEventArgs<ModelData<LocationPestControl>>> GetData(string pestControlId)
        {
            return PerformTask<MilezoEventArgs<ModelData<LocationPestControl>>>(nameof(PestControlEditController) + "." + nameof(GetData), (ct) =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    // A missing id yields PackageTaskNullObjError instead of a model, so callers
                    // never get a ModelData with a null Model from this method.
                    var properties = mPestControlManager.GetData(readableDb, pestControlId);
                    if (properties == null)
                    {
                        return PackageTaskNullObjError<ModelData<LocationPestControl>>();
                    }

                    var model = new ModelData<LocationPestControl>
                    {
                        Model = properties,
                        Properties = GetPropertiesWithData(properties)
                    };

                    return PackageTaskResult(model);
                }
            });
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<LocationPestControl> data)
        {
            return PerformTask<MilezoEventArgs<MasterChangeInfo>>(nameof(PestControlEditController) + "." + nameof(SetData), (ct) =>
            {
                var validationError = data.Validate();
                if (validationError != null)
                {
                    return PackageTaskError<MasterChangeInfo>(validationError);
                }
                // Write to the database
                using (var writableDb = mDbService.CreateWritable(true))
                {
                    // Only the properties reported as dirty are passed, together with the model's
                    // Id, so fields the user did not change are not part of the update.
                    var changeInfo = mPestControlManager.UpdateBySelectedFarm(writableDb, data.Model.Id, data.GetDirtyProperties());
                    writableDb.Commit();
                    return PackageTaskResult(changeInfo);
                }
            });
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> DeleteData(string id)
        {
            return PerformTask<MilezoEventArgs<MasterChangeInfo>>(nameof(PestControlEditController) + "." + nameof(DeleteData), (ct) =>
            {
                // Write to the database
                using (var writableDb = mDbService.CreateWritable(true))
                {
                    // Deletion takes only the id, with no validation step. The change info from
                    // DeleteBySelectedFarm is returned only after Commit succeeds.
                    var changeInfo = mPestControlManager.DeleteBySelectedFarm(writableDb, id);
                    writableDb.Commit();
                    return PackageTaskResult(changeInfo);
                }
            });
        }

        public List<Data.Property.IObjProperty> GetPropertiesWithData(LocationPestControl obj)
        {
            var properties = mPestControlManager.GetPropertyListAndInit(obj);

            // Make the location readonly
            var locationProperty = properties.FirstOrDefault(p => p.Metadata.Id == Data.Locations.Activities.PestControls.Properties.LocationIdProperty.METADATA_ID);
            if (locationProperty != null)
            {
                locationProperty.Metadata.ReadOnly = true;
            }

            // Same rule as the add form: an already read-only property stays locked, and missing
            // write permission locks all of them.
            return properties.Select(p =>
            {
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                return p;
            })
            .ToList();
        }

        /// <summary>
        /// Forwards the interface's cancel request to the base class implementation.
        /// </summary>
        void IHouseActivityEditController<LocationPestControl>.CancelAllRequests()
        {
            CancelAllRequests();
        }
    }
}
