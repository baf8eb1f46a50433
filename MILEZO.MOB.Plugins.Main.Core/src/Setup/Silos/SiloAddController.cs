/*
 * Prepares and saves a new silo for one farm, using either the database or, when WizardData is
 * set, the wizard's in-memory lists. GetData builds a silo with the next free default name and
 * priority 0. It loads the silo's editable properties and appends a connections property.
 * RestoreInstance rebuilds that same property list after deserializing saved state. SetData checks
 * required fields and the capacity range, places the silo at the end of the priority order through
 * PrioritySortingHelper, and records the selected silo-location links. Both tasks run through
 * PerformTask on the medium priority scheduler passed to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Error;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Core.Validator;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using Silo = MILEZO.MOB.Data.Silos.Silo;
using MILEZO.MOB.Common.Priority;
using MILEZO.MOB.Data.Silos.Property;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.Plugins.Main.Core.Setup.Wizard;
using SQLite;

namespace MILEZO.MOB.Plugins.Main.Core.Setup.Silos
{
    public class SiloAddController : CoreController
    {
        private readonly IDatabaseService mDbService;
        private readonly ApplicationSettings mAppSettings;
        private readonly LocationManager mLocationManager;
        private readonly SiloManager mSiloManager;
        private readonly SiloLocationManager mSiloLocationManager;

        public string Title => MainStrings.SiloAdd_Title;

        public bool HasWritePermission =>
            MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO);

        public FarmWizardData WizardData { get; set; }
        /// <summary>
        /// Setting WizardData before GetData or SetData switches both reads and writes from the
        /// database to the wizard's lists.
        /// </summary>
        public bool IsWizardMode => WizardData != null;

        public SiloAddController(
            ITaskSchedulerProvider schedulerProvider
            , IDatabaseService dbService
            , ApplicationSettings appSettings
            , LocationManager locationManager
            , SiloManager siloManager
            , SiloLocationManager siloLocationManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mLocationManager = locationManager;
            mSiloManager = siloManager;
            mSiloLocationManager = siloLocationManager;
        }

        public Task<MilezoEventArgs<SiloEditData>> GetData()
        {
            return PerformTask<MilezoEventArgs<SiloEditData>>(
                nameof(SiloAddController) + "." + nameof(GetData)
                , ct =>
                {
                    SiloEditData data;
                    if (IsWizardMode)
                    {
                        data = GetWizardData();
                    }
                    else
                    {
                        data = GetSettingData();
                    }

                    // The connections property does not come from the silo manager, so it is
                    // appended after the list is built. It holds the whole SiloEditData so it can
                    // match links against data.Locations.
                    SiloConnectionsProperty connectionsProperty = new SiloConnectionsProperty
                    {
                        Obj = data,
                    };
                    connectionsProperty.Initialize();
                    data.SiloModelData.Properties.Add(connectionsProperty);

                    return PackageTaskResult(data);
                });
        }

        private SiloEditData GetSettingData()
        {
            using (var dbUnit = mDbService.CreateReadable())
            {
                // Only the names of the existing silos are used, to pick a default name that is
                // not yet taken.
                List<Silo> siloList = mSiloManager.GetDataQueryBySelectedFarm(dbUnit)
                    .OrderBy(x => x.Priority)
                    .ThenBy(x => x.Name)
                    .ThenBy(x => x.CreatedTime)
                    .ToList();

                List<Location> locations = mLocationManager.GetDataQueryBySelectedFarm(dbUnit)
                    .OrderBy(x => x.Priority)
                    .ThenBy(x => x.Name)
                    .ThenBy(x => x.CreatedTime)
                    .ToList();

                var model = CreateNewSilo(siloList, mAppSettings.SelectedFarm);

                var data = new SiloEditData
                {
                    SiloModelData =
                    {
                        Model = model,
                    },
                };
                // Properties are loaded after the model is set because GetPropertiesWithData
                // initializes them from that model.
                data.SiloModelData.Properties = GetPropertiesWithData(model);
                data.Locations = locations;
                return data;
            }
        }

        private SiloEditData GetWizardData()
        {
            // In wizard mode the farm id comes from the wizard's farm model, not from application
            // settings.
            var model = CreateNewSilo(WizardData.Silos, WizardData.FarmData.Model.Id);

            var data = new SiloEditData
            {
                SiloModelData =
                {
                    Model = model,
                },
            };
            data.SiloModelData.Properties = GetPropertiesWithData(model);
            data.Locations = WizardData.Locations;
            return data;
        }

        /// <summary>
        /// Priority starts at 0. SetData later passes the silo to ReorderPriorityAt at the index
        /// just past the existing silos.
        /// </summary>
        private Silo CreateNewSilo(List<Silo> siloList, string farmId)
        {
            var model = new Silo()
            {
                FarmId = farmId,
                Name = GetNextAvailableName(siloList.Select(l => l.Name)),
                Priority = 0,
            };
            return model;
        }

        public Task<MilezoEventArgs> SetData(SiloEditData data)
        {
            return PerformTask(
                nameof(SiloAddController) + "." + nameof(SetData)
                , ct =>
                {
                    // A validation failure returns the packaged error before anything is written,
                    // in either mode.
                    var error = Validate(data);
                    if (error != null)
                    {
                        return PackageTaskError(error);
                    }

                    if (IsWizardMode)
                    {
                        SetWizardData(data);
                    }
                    else
                    {
                        SetSettingData(data);
                    }

                    return Task.FromResult(new MilezoEventArgs());
                });
        }

        public string SaveInstanceState(SiloEditData data)
        {
            return data.Serialize();
        }

        /// <summary>
        /// Properties are regenerated from the restored model, not taken from the serialized text.
        /// This makes read-only flags reflect the current write permission and points the
        /// connections property at the restored object.
        /// </summary>
        public SiloEditData RestoreInstance(string value)
        {
            SiloEditData data = value.Deserialize<SiloEditData>();
            data.SiloModelData.Properties = GetPropertiesWithData(data.SiloModelData.Model);
            SiloConnectionsProperty connectionsProperty = new SiloConnectionsProperty
            {
                Obj = data,
            };
            connectionsProperty.Initialize();
            data.SiloModelData.Properties.Add(connectionsProperty);
            return data;
        }

        private void SetSettingData(SiloEditData data)
        {
            // Every write below shares one writable unit, and nothing is committed unless the loop
            // finishes and Commit is reached.
            using (var dbUnit = mDbService.CreateWritable())
            {
                List<Silo> siloList = mSiloManager.GetDataQueryBySelectedFarm(dbUnit)
                    .OrderBy(x => x.Priority)
                    .ThenBy(x => x.Name)
                    .ThenBy(x => x.CreatedTime)
                    .ToList();
                // The count before adding equals the index of the appended silo. For example, with
                // 3 existing silos the new one is reordered at index 3.
                int newLocationPrio = siloList.Count;
                siloList.Add(data.SiloModelData.Model);

                List<Silo> updatedList = PrioritySortingHelper<Silo>
                    .ReorderPriorityAt(siloList, newLocationPrio);

                // update only items that have changed prio
                foreach (var silo in updatedList)
                {
                    // The new silo is skipped here because it is created with all its properties
                    // below, not updated.
                    if (silo.Id != data.SiloModelData.Model.Id)
                    {
                        // Each other silo is updated with only its priority property, so its other
                        // stored fields are left alone.
                        PriorityProperty prioProperty = new PriorityProperty
                        {
                            Obj = silo,
                        };
                        prioProperty.Initialize();

                        var properties = new List<IObjProperty>
                        {
                            prioProperty,
                        };

                        mSiloManager.UpdateBySelectedFarm(dbUnit, silo.Id, properties);
                    }
                }

                // The connections property is excluded because its Value is computed from the
                // links and its setter discards input, so it is not a stored silo field.
                var propertiesToSave = data.SiloModelData.Properties.Where(i =>
                    i.Metadata.Id != SiloConnectionsProperty.METADATA_ID).ToList();

                mSiloManager.CreateBySelectedFarm(dbUnit, data.SiloModelData.Model.Id, propertiesToSave);

                // save silo-location data
                foreach (KeyValuePair<string, ObjStatus> siloLocationStatus in data.SiloLocations.ObjStatus)
                {
                    // Each ObjStatus key that matches a link object causes a create, whatever the
                    // status value. Before saving, the id is rebuilt from the silo and location
                    // ids.
                    var deviceLocationProperties = data.SiloLocations.Objects.Find(p => p.Id == siloLocationStatus.Key);
                    if (deviceLocationProperties != null)
                    {
                        deviceLocationProperties.Id = SiloLocation.CreateId( deviceLocationProperties.SiloId, deviceLocationProperties.LocationId);
                        mSiloLocationManager.CreateBySelectedFarm(dbUnit, deviceLocationProperties);
                    }
                }

                dbUnit.Commit();
            }
        }

        private void SetWizardData(SiloEditData data)
        {
            // In wizard mode nothing touches the database. The silo and its links are added to
            // WizardData's lists for saving later.
            List<Silo> siloList = WizardData.Silos;
            int newSiloPrio = siloList.Count;
            siloList.Add(data.SiloModelData.Model);

            PrioritySortingHelper<Silo>.ReorderPriorityAt(siloList, newSiloPrio);

            // save silo-location data
            foreach (KeyValuePair<string, ObjStatus> siloLocationStatus in data.SiloLocations.ObjStatus)
            {
                var siloLocation = data.SiloLocations.Objects.Find(p => p.Id == siloLocationStatus.Key);
                if (siloLocation != null)
                {
                    siloLocation.Id = SiloLocation.CreateId(siloLocation.SiloId, siloLocation.LocationId);
                    WizardData.SiloLocations.Add(siloLocation);
                }
            }
        }

        /// <summary>
        /// Forecast, today's feed unload and last delivery properties are removed from the add
        /// form. Every remaining property becomes read-only when the user lacks WRITE_SILO, and a
        /// property already read-only stays so.
        /// </summary>
        private List<IObjProperty> GetPropertiesWithData(Silo obj)
        {
            return mSiloManager.GetPropertyListAndInit(obj)
                .Where(p => p.Metadata.Id != EmptyForecastProperty.METADATA_ID &&
                            p.Metadata.Id != FeedUnloadTodayProperty.METADATA_ID &&
                            p.Metadata.Id != LastFeedDeliveryProperty.METADATA_ID)
                .Select(p =>
                {
                    p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                    return p;
                })
                .ToList();
        }

        private MobErrorInfo Validate(SiloEditData data)
        {
            // Required-field errors are returned first, so the capacity check runs only on a form
            // with all required values filled in.
            MobErrorInfo error = data.SiloModelData.CheckIsAllRequiredPropertyFillIn();
            if (error != null)
            {
                return error;
            }

            // The capacity range check runs only if a capacity property exists and is numeric. A
            // missing Min or Max becomes 0. For example, Min null and Max 500 give the validator a
            // range of 0 to 500.
            if (data.SiloModelData.Properties.Find(p => p.Metadata.Id == CapacityProperty.METADATA_ID)
                    is ITypeNumericObjProperty numericProperty)
            {
                ErrorInfo error1 =
                    new BaseNumericValidator(numericProperty.Metadata.DisplayName)
                    {
                        Min = numericProperty.Min ?? default,
                        Max = numericProperty.Max ?? default,
                        Value = numericProperty.NumericValue,
                    }.Validate();
                if (error1 != null)
                {
                    return error1.ToModel();
                }
            }

            return null;
        }

        /// <summary>
        /// Formats the silo name template with 1, 2, 3 and so on, and returns the first result not
        /// among existing names. If the names for 1 and 2 are taken, the name for 3 is returned.
        /// The loop ends because the set of existing names is finite.
        /// </summary>
        private string GetNextAvailableName(IEnumerable<string> existingNames)
        {
            bool isFound = false;
            int lineCount = 1;
            string name = string.Empty;
            do
            {
                string possibleName = string.Format(TemplateStrings.FarmEdit_Silo, lineCount);
                if (existingNames.Contains(possibleName))
                {
                    lineCount++;
                }
                else
                {
                    name = possibleName;
                    isFound = true;
                }
            } while (!isFound);

            return name;
        }
    }
}
