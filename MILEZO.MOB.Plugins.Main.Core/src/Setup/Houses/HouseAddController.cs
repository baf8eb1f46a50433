/*
 * Builds and saves a new house location for a farm, either in the database for the selected farm
 * or in the in-memory wizard data when WizardData is set. GetData creates a default Location with
 * the next free generated name and its property list. SetData validates the edited model, appends
 * it at the end of the farm's location list and reorders priorities before saving.
 * HandleProductionTypeUpdated keeps the equipment type field in step with the production type, and
 * SaveInstanceState and RestoreInstance round-trip the model as a string. Every property list
 * passes through GetPropertiesWithData, which marks all properties read-only when the user lacks
 * write permission.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using MILEZO.MOB.Api.Locations;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Error;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Common.Priority;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Error;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Setup.Wizard;
using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Core.Validator;

namespace MILEZO.MOB.Plugins.Main.Core.Setup.Houses;

/// <summary>
/// Controller for the House Add page.
/// </summary>
public class HouseAddController : CoreController
{
    private readonly IDatabaseService mDbService;
    private readonly ApplicationSettings mAppSettings;
    private readonly LocationManager mLocationManager;

    /// <summary>
    /// The title of the page.
    /// </summary>
    public string Title => MainStrings.HouseAdd_Title;

    /// <summary>
    /// Test if user has write permission.
    /// </summary>
    public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION);

    /// <summary>
    /// Wizard data.
    /// </summary>
    public FarmWizardData? WizardData { get; set; }

    /// <summary>
    /// Is in Wizard mode.
    /// </summary>
    public bool IsWizardMode => WizardData != null;

    /// <summary>
    /// Constructor.
    /// </summary>
    public HouseAddController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, ApplicationSettings appSettings, LocationManager locationManager) : base(schedulerProvider.MediumPriorityScheduler)
    {
        mDbService = dbService;
        mAppSettings = appSettings;
        mLocationManager = locationManager;
    }

    public Task<MilezoEventArgs<ModelData<Location>>> GetData()
    {
        // The mode is chosen each time the task runs, from whether WizardData is set at that
        // moment.
        return PerformTask("HouseAddController.GetData", (_) => IsWizardMode ? PackageTaskResult(GetWizardData()) : PackageTaskResult(GetSettingData()));
    }

    private ModelData<Location> GetSettingData()
    {
        using DatabaseUnitOfWork dw = mDbService.CreateReadable();
        // Only the names of these locations are used here, to pick a free default name.
        List<Location> locations = mLocationManager.GetDataQueryBySelectedFarm(dw).OrderBy(x => x.Priority).ThenBy(x => x.Name).ThenBy(x => x.CreatedTime).ToList();
        Location newLocation = CreateNewLocation(locations, mAppSettings.SelectedFarm);

        return new ModelData<Location>
        {
            Model = newLocation,
            Properties = GetPropertiesWithData(newLocation)
        };
    }

    private ModelData<Location> GetWizardData()
    {
        // Wizard mode reads names from the wizard's in-memory list, and WizardData.FarmData must
        // be set for its farm id.
        Location newLocation = CreateNewLocation(WizardData!.Locations, WizardData.FarmData!.Model.Id);

        return new ModelData<Location>
        {
            Model = newLocation,
            Properties = GetPropertiesWithData(newLocation)
        };
    }

    private Location CreateNewLocation(List<Location> locationList, string farmId)
    {
        // farmId must parse as a Guid for ParentId, or Guid.Parse throws. Priority starts at 0; on
        // save, the priority reorder in SetData runs over this model along with the others.
        Location newLocation = new()
        {
            FarmId = farmId,
            ParentId = Guid.Parse(farmId),
            Name = GetNextAvailableName(locationList.Select(l => l.Name)),
            LocationType = (int)MILEZO.Shared.Core.Enums.LocationType.House,
            ProductionType = (int)ProductionTypeConstants.FAMAMILK,
            Priority = 0
        };
        return newLocation;
    }

    public Task<MilezoEventArgs> SetData(ModelData<Location> data)
    {
        return PerformTask("HouseAddController.SetData", (_) =>
        {
            // Nothing is written, neither to the database nor to WizardData, when validation
            // returns an error.
            MobErrorInfo? errorInfo = Validate(data);
            if (errorInfo != null)
            {
                return PackageTaskError(errorInfo);
            }

            if (IsWizardMode)
            {
                SetWizardData(data);
            } else
            {
                SetSettingData(data);
            }

            return Task.FromResult(new MilezoEventArgs());
        });
    }

    private void SetSettingData(ModelData<Location> data)
    {
        using DatabaseUnitOfWork dw = mDbService.CreateWritable();
        List<Location> locations = mLocationManager.GetDataQueryBySelectedFarm(dw).OrderBy(x => x.Priority).ThenBy(x => x.Name).ThenBy(x => x.CreatedTime).ToList();
        // The new model goes at the end. With 3 existing locations, targetPos is 3, which is the
        // index it gets after Add.
        int targetPos = locations.Count;
        locations.Add(data.Model);

        List<Location> reorderedEquipmentList = PrioritySortingHelper<Location>.ReorderPriorityAt(locations, targetPos);
        // Each existing location in the reordered list is updated with only a PriorityProperty, so
        // its other fields are not sent. The new model is skipped here because it does not exist
        // yet and is created below with all its properties.
        foreach (Location l in reorderedEquipmentList)
        {
            if (l.Id != data.Model.Id)
            {
                PriorityProperty prop = new() { Obj = l };
                prop.Initialize();
                List<IObjProperty> propList = [prop];
                mLocationManager.UpdateBySelectedFarm(dw, l.Id, propList);
            }
        }

        mLocationManager.CreateBySelectedFarm(dw, data.Model.Id, data.Properties);
        // All updates and the create share one unit of work and are committed together only at
        // this point.
        dw.Commit();
    }
    private void SetWizardData(ModelData<Location> data)
    {
        // The new model is added to the wizard's own list, so it stays in memory and nothing is
        // written to the database.
        List<Location> locations = WizardData!.Locations;
        int targetPos = locations.Count;
        locations.Add(data.Model);

        PrioritySortingHelper<Location>.ReorderPriorityAt(locations, targetPos);
    }

    public void HandleProductionTypeUpdated(ModelData<Location> data)
    {
        IObjProperty? equipTypeProp = data.Properties.FirstOrDefault(p => p.Metadata.Id == EquipmentTypeProperty.METADATA_ID);
        if (equipTypeProp != null)
        {
            // The equipment type field is shown only for BABYCHICK and GROWER, the same rule
            // GetPropertiesWithData applies.
            bool curShow = data.Model.ProductionType == (int)ProductionTypeConstants.BABYCHICK || data.Model.ProductionType == (int)ProductionTypeConstants.GROWER;
            equipTypeProp.Metadata.Visible = curShow;
        }
        // The equipment type is cleared and marked dirty on every production type change, even
        // when the field stays visible.
        data.Model.EquipmentType = null;
        data.SetDirty(EquipmentTypeProperty.METADATA_ID);
    }

    public string? SaveInstanceState(ModelData<Location> data)
    {
        return data.Serialize();
    }

    public ModelData<Location>? RestoreInstance(string? value)
    {
        // value is expected to be a non-null string from SaveInstanceState. Properties are rebuilt
        // from the restored model, so visibility and read-only flags follow the current production
        // type and permission.
        ModelData<Location> restoredData = value!.Deserialize<ModelData<Location>>()!;
        restoredData.Properties = GetPropertiesWithData(restoredData.Model);
        return restoredData;
    }

    private List<IObjProperty> GetPropertiesWithData(Location obj)
    {
        List<IObjProperty> list = mLocationManager.GetPropertyListAndInit(obj);
        
        //Hide Equipment Type for other production types
        if (obj.ProductionType != (int)ProductionTypeConstants.BABYCHICK && obj.ProductionType != (int)ProductionTypeConstants.GROWER)
        {
            // For other production types this expects the equipment type property to be in the
            // list.
            IObjProperty p = list.FirstOrDefault(p => p.Metadata.Id == EquipmentTypeProperty.METADATA_ID)!;
            p.Metadata.Visible = false;
        }

        return list.Select(p =>
        {
            // A property that is already read-only stays read-only, and every property becomes
            // read-only without write permission.
            p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
            return p;
        }).ToList();
    }

    private MobErrorInfo? Validate(ModelData<Location> data)
    {
        // The required-field check runs first, and its error is returned before the name is
        // checked.
        MobErrorInfo? errorInfo = data.CheckIsAllRequiredPropertyFillIn();
        if (errorInfo != null)
        {
            return errorInfo;
        }

        // validate name
        IObjProperty? nameProp = data.Properties.Find(p => p.Metadata.Id == NameProperty.METADATA_ID);
        if (nameProp != null)
        {
            // The name is limited by the Max length of its NameProperty.
            ErrorInfo? valError = new BaseStringValidator(nameProp.Metadata.DisplayName)
            {
                MaxLength = ((NameProperty)nameProp).Max,
                Value = nameProp.Value,
            }.Validate();
            if (valError != null)
            {
                return valError.ToModel();
            }
        }

        return null;
    }

    private string GetNextAvailableName(IEnumerable<string> existingNames)
    {
        bool done = false;
        int index = 1;
        string result = string.Empty;

        do
        {
            // The index counts up from 1 until the formatted name matches no existing name
            // exactly. For example, if the names for 1 and 2 exist, the name for 3 is returned.
            string generatedName = string.Format(TemplateStrings.FarmEdit_House, index);
            if (existingNames.Contains(generatedName))
            {
                index++;
            }
            else
            {
                result = generatedName;
                done = true;
            }
        }
        while (!done);

        return result;
    }

}
