/*
 * Loads, edits, validates and saves one silo and its links to locations, either against the
 * in-memory wizard lists (when WizardData is set) or against the database through managers scoped
 * to the selected farm. GetData builds a SiloEditData holding the silo, every location for the
 * list and this silo's links, then attaches filtered properties and a connections property.
 * SetData validates that same object and writes it back. SaveInstanceState and RestoreInstance
 * turn it into a string and back, rebuilding the properties on restore.
 */
using System;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.Property;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.Error;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Setup.Wizard;
using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Core.Validator;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.Core.Setup.Silos
{
    public class SiloEditController : CoreController
    {
        // services
        private readonly IDatabaseService mDbService;

        // data manager
        private readonly ApplicationSettings mAppSettings;
        private readonly LocationManager mLocationManager;
        private readonly SiloManager mSiloManager;
        private readonly SiloLocationManager mSiloLocationManager;

        public SiloEditController(
            ITaskSchedulerProvider schedulerProvider,
            // services
            IDatabaseService dbService,
            // data manager
            ApplicationSettings appSettings,
            LocationManager locationManager,
            SiloManager siloManager,
            SiloLocationManager siloLocationManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;

            mAppSettings = appSettings;
            mLocationManager = locationManager;
            mSiloManager = siloManager;
            mSiloLocationManager = siloLocationManager;
        }

        public string Title => MainStrings.SiloEdit_Title;
        /// <summary>
        /// This is read on every access. GetPropertiesWithData uses it to force properties
        /// read-only when the permission is missing.
        /// </summary>
        public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO);

        /// <summary>
        /// Setting this before calling GetData or SetData switches both methods from the database
        /// to the wizard lists.
        /// </summary>
        public FarmWizardData WizardData { get; set; } = null;

        public bool IsWizardMode => WizardData != null;

        public Task<MilezoEventArgs<SiloEditData>> GetData(string id)
        {
            return PerformTask<MilezoEventArgs<SiloEditData>>(
                "SiloEditController.GetData",
                ct =>
            {
                var data = new SiloEditData();

                if (IsWizardMode)
                {
                    // New Silo, Location and SiloLocation objects are built from the wizard
                    // entries. The wizard lists change only when SetData writes the edited objects
                    // back.
                    var w1 = WizardData.Silos.FirstOrDefault(i => i.Id == id);
                    data.SiloModelData.Model = new Silo(w1);

                    // all locations for diplaying list
                    foreach (var i in WizardData.Locations)
                    {
                        data.Locations.Add(new Location(i));
                    }

                    // silo location
                    foreach (var e in WizardData.SiloLocations.Where(i => i.SiloId == id).ToList())
                    {
                        data.SiloLocations.Add(new SiloLocation(e));
                    }
                }
                else
                {
                    using (var unitOfWork = mDbService.CreateReadable())
                    {
                        // All reads share one readable unit of work. Links are filtered by farm in
                        // the query and by SiloId afterwards in memory.
                        data.SiloModelData.Model = mSiloManager.GetData(unitOfWork, id);

                        // all locations for diplaying list
                        data.Locations = mLocationManager.GetDataQueryBySelectedFarm(unitOfWork).ToList();

                        // silo location
                        var siloLocations = mSiloLocationManager.GetDataQueryBySelectedFarm(unitOfWork).Where(x => x.SiloId == id).ToList();
                        data.SiloLocations.Objects.AddRange(siloLocations);
                    }
                }

                // Properties are built only after this check, so a missing silo yields the
                // null-object error without touching the property list.
                if (data.SiloModelData.Model == null)
                {
                    return PackageTaskNullObjError<SiloEditData>();
                }


				data.SiloModelData.Properties = GetPropertiesWithData(data.SiloModelData.Model);

				// add silo connection property
				var siloConnectionsProperty = new SiloConnectionsProperty()
				{
					Obj = data
				};
				siloConnectionsProperty.Initialize();

				data.SiloModelData.Properties.Add(siloConnectionsProperty);

				return PackageTaskResult(data);
            });
        }

        public Task<MilezoEventArgs> SetData(SiloEditData data)
        {
            return PerformTask<MilezoEventArgs>(
                "SiloEditController.SetData",
                ct =>
            {
                // Validation runs before either branch, so an invalid silo leaves both the wizard
                // lists and the database unchanged.
                var error = Validate(data);
                if (error != null)
                {
                    return PackageTaskError(error);
                }

                if (IsWizardMode)
                {
                    // The edited silo replaces the old entry at the same index, which keeps the
                    // silo order of the wizard list.
                    var index = WizardData.Silos.FindIndex(i => i.Id == data.SiloModelData.Model.Id);
                    WizardData.Silos.RemoveAt(index);
                    WizardData.Silos.Insert(index, data.SiloModelData.Model);

                    // need to remove all siloLocations with siloid
                    WizardData.SiloLocations.RemoveAll(i => i.SiloId == data.SiloModelData.Model.Id);
                    WizardData.SiloLocations.InsertRange(0, data.SiloLocations.Objects);
                }
                else
                {
                    // The silo update and every link write share this unit of work, and Commit is
                    // called once after all of them.
                    using (var unitOfWork = mDbService.CreateWritable(true))
                    {
                        // The connections property is dropped from the silo update because links
                        // are written separately in the loop below.
                        var dirtyProperties = data.SiloModelData.GetDirtyProperties().Where(i => i.Metadata.Id != SiloConnectionsProperty.METADATA_ID).ToList();
                        mSiloManager.UpdateBySelectedFarm(unitOfWork, data.SiloModelData.Model.Id, dirtyProperties);

                        // Only entries with a tracked status are written; a deleted row is no
                        // longer in Objects and is deleted by its key, other rows not found in
                        // Objects are skipped, and statuses other than Create and Delete cause no
                        // write.
                        foreach (var siloLocationStatus in data.SiloLocations.ObjStatus)
                        {
                            var siloLocation = data.SiloLocations.Objects.Find(p => p.Id == siloLocationStatus.Key);
                            if (siloLocation != null || siloLocationStatus.Value.Status == ObjStatus.CrudStatus.Delete)
                            {
                                switch (siloLocationStatus.Value.Status)
                                {
                                    case ObjStatus.CrudStatus.Create:
                                        mSiloLocationManager.GetPropertyListAndInit(siloLocation);
                                        // Before the create, the Id is replaced by one built from
                                        // SiloId and LocationId, so a new link's key comes from
                                        // that pair.
                                        siloLocation.Id = SiloLocation.CreateId(siloLocation.SiloId, siloLocation.LocationId);
                                        mSiloLocationManager.CreateBySelectedFarm(unitOfWork, siloLocation);
                                        break;
                                    case ObjStatus.CrudStatus.Delete:
                                        // The tracked key is used because a deleted link is no
                                        // longer in Objects, so siloLocation is null here.
                                        mSiloLocationManager.DeleteBySelectedFarm(unitOfWork, siloLocationStatus.Key);
                                        break;
                                }
                            }
                        }

                        unitOfWork.Commit();
                    }
                }

                // Success is reported with empty event args, and both branches return the same
                // result.
                return Task.FromResult(new MilezoEventArgs());
            });
        }

        public string SaveInstanceState(SiloEditData data)
        {
            // The returned string is meant for RestoreInstance. Only the three SiloEditData
            // properties marked for saving matter here.
            return data.Serialize();
        }

        public SiloEditData RestoreInstance(string value)
        {
            var data = value.Deserialize<SiloEditData>();

            // reconstruct properties
            data.SiloModelData.Properties = GetPropertiesWithData(data.SiloModelData.Model);

            var siloConnectionsProperty = new SiloConnectionsProperty()
            {
                Obj = data
            };
            siloConnectionsProperty.Initialize();

            data.SiloModelData.Properties.Add(siloConnectionsProperty);

            return data;
        }

        /// <summary>
        /// The forecast, today's unload and last delivery properties are removed. The Select
        /// changes each Metadata in place: a property already read-only stays so, and an editable
        /// one becomes read-only when WRITE_SILO is missing.
        /// </summary>
        private List<IObjProperty> GetPropertiesWithData(Silo obj)
        {
            return mSiloManager.GetPropertyListAndInit(obj)
                .Where(p => p.Metadata.Id != EmptyForecastProperty.METADATA_ID
                    && p.Metadata.Id != FeedUnloadTodayProperty.METADATA_ID
                    && p.Metadata.Id != LastFeedDeliveryProperty.METADATA_ID)
                .Select(p =>
                {
                    p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                    return p;
                }).ToList();
        }

        /// <summary>
        /// Returns the first error found, or null when valid. The required-field check comes first.
        /// Capacity is checked only when its property is numeric, and an unset bound becomes 0. For
        /// example, Min null and Max 5000 give a range of 0 to 5000.
        /// </summary>
        private MobErrorInfo Validate(SiloEditData data)
        {
            var error = data.SiloModelData.CheckIsAllRequiredPropertyFillIn();
            if (error != null)
            {
                return error;
            }

            // Capacity
            if (data.SiloModelData.Properties.Find(p => p.Metadata.Id == CapacityProperty.METADATA_ID) is ITypeNumericObjProperty capacity)
            {
                ErrorInfo error2 = new BaseNumericValidator(capacity.Metadata.DisplayName)
                {
                    Min = capacity.Min ?? 0,
                    Max = capacity.Max ?? 0,
                    Value = capacity.NumericValue
                }.Validate();
                if (error2 != null)
                {
                    return error2.ToModel();
                }
            }

            return null;
        }
    }

	/// <summary>
	/// Carries the state between GetData, SetData and save/restore. The constructor creates all
	/// three members, so the wizard branch can Add to them directly, while the database branch
	/// replaces Locations with a new list.
	/// </summary>
	public class SiloEditData
	{
		public ModelData<Silo> SiloModelData { get; set; } // must-be-saved-during-rotation
        public CrudObjData<SiloLocation> SiloLocations { get; set; } // must-be-saved-during-rotation
        public List<Location> Locations { get; set; } // must-be-saved-during-rotation

        public SiloEditData()
		{
            SiloModelData = new ModelData<Silo>();
            SiloLocations = new CrudObjData<SiloLocation>();
            Locations = new List<Location>();
        }
	}
}
