/*
 * Backs a multi-page farm setup wizard. It builds a blank farm whose properties are initialized
 * against the device's timezone, turns the wizard's house and silo lists into display rows, copies
 * and reorders those lists, and checks the per-farm limits before items are added. SetupFarm then
 * writes the collected data in a fixed order: organization, farm (also made the selected farm),
 * locations, silos, silo-location links, and a default set of master data records. Each of these
 * steps opens and commits its own writable unit of work before the next one starts. Wizard state
 * can be saved to a string and restored from it between pages, and the farm's property list is
 * rebuilt on restore.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System;
using MILEZO.MOB.Common;
using MILEZO.MOB.Common.Priority;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Farms.Property;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Property;
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Masterdata.AnimalSuppliers;
using MILEZO.MOB.Data.Masterdata.CleaningSubstances;
using MILEZO.MOB.Data.Masterdata.Components;
using MILEZO.MOB.Data.Masterdata.Disinfectants;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Masterdata.GasServices;
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Masterdata.Oils;
using MILEZO.MOB.Data.Masterdata.OilSuppliers;
using MILEZO.MOB.Data.Masterdata.Pesticides;
using MILEZO.MOB.Data.Masterdata.PowerServices;
using MILEZO.MOB.Data.Masterdata.ServiceProviders;
using MILEZO.MOB.Data.Masterdata.Vaccines;
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Masterdata.WaterServices;
using MILEZO.MOB.Data.Masterdata.InternetServices;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.Property;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.Data.Timezones;
using MILEZO.MOB.Plugins.Main.Core.Error;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Setup.Houses;
using MILEZO.MOB.Plugins.Main.Core.Setup.Silos;
using MILEZO.Shared.Core.Data.Timezone;
using MILEZO.Shared.Plugins.Main.Error;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Main.Core.Setup.Wizard
{
	/// <summary>
	/// Work that touches the database or builds view models runs through PerformTask on the
	/// medium-priority scheduler that the constructor hands to the base class.
	/// </summary>
	public class FarmWizardController : CoreController
	{
		/// <summary>
		/// Services and managers used across the wizard: creating the organization and farm,
		/// timezone lookup, and the house and silo pages.
		/// </summary>
		readonly IDatabaseService mDbService;
		readonly IMilezoAppService mAppService;
		readonly ITimeZoneInfoHelper mTimeZoneInfoHelper;
		readonly ApplicationSettings mAppSettings;
		readonly OrganizationManager mOrganizationManager;
		readonly FarmManager mFarmManager;
		readonly LocationManager mLocationManager;
		readonly SiloManager mSiloManager;
		readonly SiloLocationManager mSiloLocationManager;
		readonly TimezoneManager mTimezoneManager;
		readonly MainErrorHelper mErrorHelper;

		/// <summary>
		/// Managers used only by CreateMasterDatas, one for each default record created there. They
		/// are assigned only in the constructor.
		/// </summary>
		AnimalCatcherManager mAnimalCatcherManager;
		AnimalSupplierManager mAnimalSupplierManager;
		CleaningSubstanceManager mCleaningSubstanceManager;
		ComponentManager mComponentManager;
		FeedSupplierManager mFeedSupplierManager;
		MedicamentManager mMedicamentManager;
		VaccineManager mVaccineManager;
		VeterinarianManager mVeterinarianManager;
		ServiceProviderManager mServiceProviderManager;
		OilManager mOilManager;
		OilSupplierManager mOilSupplierManager;
		PesticideManager mPesticideManager;
		GasServiceManager mGasServiceManager;
		PowerServiceManager mPowerServiceManager;
		WaterServiceManager mWaterServiceManager;
		DisinfectantManager mDisinfectantManager;
		InternetServiceManager mInternetServiceManager;

		/// <summary>
		/// Stores every injected service and creates its own MainErrorHelper, which the CheckAdd
		/// methods use to build their limit errors.
		/// </summary>
		public FarmWizardController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, IMilezoAppService appService, ITimeZoneInfoHelper timeZoneInfoHelper,
			ApplicationSettings appSettings, OrganizationManager organizationManager, FarmManager farmManager, LocationManager locationManager, SiloManager siloManager,
			SiloLocationManager siloLocationManager, AnimalCatcherManager animalCatcherManager, AnimalSupplierManager animalSupplierManager,
			CleaningSubstanceManager cleaningSubstanceManager, ComponentManager componentManager, FeedSupplierManager feedSupplierManager, MedicamentManager medicamentManager,
			VaccineManager vaccineManager, VeterinarianManager veterinarianManager, ServiceProviderManager serviceProviderManager, OilManager oilManager, OilSupplierManager oilSupplierManager,
			PesticideManager pesticideManager, GasServiceManager gasServiceManager, PowerServiceManager powerServiceManager, WaterServiceManager waterServiceManager, DisinfectantManager disinfectantManager,
			InternetServiceManager internetServiceManager, TimezoneManager timezoneManager) : base(schedulerProvider.MediumPriorityScheduler)
		{
			mDbService = dbService;
			mAppService = appService;
			mTimeZoneInfoHelper = timeZoneInfoHelper;
			mAppSettings = appSettings;
			mOrganizationManager = organizationManager;
			mFarmManager = farmManager;
			mLocationManager = locationManager;
			mSiloManager = siloManager;
			mSiloLocationManager = siloLocationManager;
			mTimezoneManager = timezoneManager;
			mErrorHelper = new MainErrorHelper();
			mAnimalCatcherManager = animalCatcherManager;
			mAnimalSupplierManager = animalSupplierManager;
			mCleaningSubstanceManager = cleaningSubstanceManager;
			mComponentManager = componentManager;
			mFeedSupplierManager = feedSupplierManager;
			mMedicamentManager = medicamentManager;
			mVaccineManager = vaccineManager;
			mVeterinarianManager = veterinarianManager;
			mServiceProviderManager = serviceProviderManager;
			mOilManager = oilManager;
			mOilSupplierManager = oilSupplierManager;
			mPesticideManager = pesticideManager;
			mGasServiceManager = gasServiceManager;
			mPowerServiceManager = powerServiceManager;
			mWaterServiceManager = waterServiceManager;
			mDisinfectantManager = disinfectantManager;
			mInternetServiceManager = internetServiceManager;
		}

		public string FarmPageTitle => MainStrings.FarmWizard_Farm_Title;

		/// <summary>
		/// Returns wizard data with only FarmData filled. Locations, Silos and SiloLocations keep
		/// whatever defaults FarmWizardData gives them.
		/// </summary>
		public Task<MilezoEventArgs<FarmWizardData>> GetWizardData()
		{
			return PerformTask(nameof(FarmWizardController) + "." + nameof(GetWizardData), ct =>
			{
				var model = new FarmWizardData
				{
					FarmData = GetFarmData()
				};
				return PackageTaskResult(model);
			});
		}

		/// <summary>
		/// Serializes the whole wizard data. RestoreInstance reverses this.
		/// </summary>
		public string SaveInstanceState(FarmWizardData data)
		{
			return data.Serialize();
		}

		public FarmWizardData RestoreInstance(string value)
		{
			var data = value.Deserialize<FarmWizardData>();
			// The property list is not taken from the string. It is rebuilt from the restored farm
			// model, so it matches that model's current values.
			data.FarmData.Properties = mFarmManager.GetPropertyListAndInit(data.FarmData.Model);
			return data;
		}

		/// <summary>
		/// The steps depend on their order. The organization supplies the farm's OrgId, and every
		/// later step reads data.FarmData.Model.Id after CreateFarm has run. The cancellation token
		/// is not used, and a run that finishes returns an empty MilezoEventArgs.
		/// </summary>
		public Task<MilezoEventArgs> SetupFarm(FarmWizardData data)
		{
			return PerformTask(nameof(FarmWizardController) + "." + nameof(SetupFarm), ct =>
			{
				var org = CreateOrganization();
				CreateFarm(data, org);
				CreateLocations(data);
				CreateSilos(data);
				CreateSiloLocations(data);
				CreateMasterDatas(data.FarmData.Model.Id);

				return Task.FromResult(new MilezoEventArgs());
			});
		}

		/// <summary>
		/// Reuses the organization held in the application settings when one is selected. Otherwise
		/// it creates one with the default template name. The unit of work is committed on both
		/// paths.
		/// </summary>
		Organization CreateOrganization()
		{
			using (var unitOfWork = mDbService.CreateWritable())
			{
				Organization org;
				if (mAppSettings.SelectedOrganization != null)
				{
					org = mOrganizationManager.GetData(unitOfWork, mAppSettings.SelectedOrganization);
				}
				else
				{
					org = new Organization
					{
						Name = TemplateStrings.Default_Organization
					};
					mOrganizationManager.CreateData(unitOfWork, org);
				}

				unitOfWork.Commit();
				return org;
			}
		}

		void CreateFarm(FarmWizardData data, Organization org)
		{
			using (var unitOfWork = mDbService.CreateWritable())
			{
				// These assignments overwrite whatever the wizard left in these fields: the farm
				// always gets the given organization, priority 0 and farm type 0.
				data.FarmData.Model.OrgId = org.Id;
				data.FarmData.Model.Priority = 0; //Default priority
				data.FarmData.Model.FarmType = 0; //Normal farm: 0
				mFarmManager.Create(unitOfWork, org.Id, data.FarmData.Model);
				// Marks the new farm as selected in the same unit of work, so the farm and the
				// selection are committed together.
				mAppService.SetSelectedFarm(unitOfWork, data.FarmData.Model);
				unitOfWork.Commit();
			}
		}

		/// <summary>
		/// Creates the locations in list order under the new farm's id. An empty list still opens
		/// and commits a unit of work.
		/// </summary>
		void CreateLocations(FarmWizardData data)
		{
			using (var unitOfWork = mDbService.CreateWritable())
			{
				foreach (var location in data.Locations)
				{
					mLocationManager.Create(unitOfWork, data.FarmData.Model.Id, location);
				}
				unitOfWork.Commit();
			}
		}

		/// <summary>
		/// Same pattern as CreateLocations, for the wizard's silos.
		/// </summary>
		void CreateSilos(FarmWizardData data)
		{
			using (var unitOfWork = mDbService.CreateWritable())
			{
				foreach (var silo in data.Silos)
				{
					mSiloManager.Create(unitOfWork, data.FarmData.Model.Id, silo);
				}
				unitOfWork.Commit();
			}
		}

		void CreateSiloLocations(FarmWizardData data)
		{
			using (var unitOfWork = mDbService.CreateWritable())
			{
				// Hands every pending silo-location link to the manager in one call rather than
				// one call per link.
				mSiloLocationManager.Create(unitOfWork, data.FarmData.Model.Id, data.SiloLocations);
				unitOfWork.Commit();
			}
		}

		/// <summary>
		/// Creates one default record for each of the 17 master data types, in a single unit of
		/// work that is committed once at the end. Each record gets the farm id and a template
		/// name, and the same id is also passed to its manager's Create.
		/// </summary>
		void CreateMasterDatas(string farmId)
		{
			using (var unitOfWork = mDbService.CreateWritable())
			{
				AnimalCatcher animalCatcher = new AnimalCatcher{
					FarmId = farmId,
					Name = TemplateStrings.AnimalCatcher_Name
				};
				mAnimalCatcherManager.Create(unitOfWork, farmId, animalCatcher);

				AnimalSupplier animalSupplier = new AnimalSupplier{
					FarmId = farmId,
					Name = TemplateStrings.AnimalSupplier_Name
				};
				mAnimalSupplierManager.Create(unitOfWork, farmId, animalSupplier);

				CleaningSubstance cleaningSubstance = new CleaningSubstance{
					FarmId = farmId,
					Name = TemplateStrings.CleaningSubstance_Name
				};
				mCleaningSubstanceManager.Create(unitOfWork, farmId, cleaningSubstance);

				// Category is the only field besides FarmId and Name that is set explicitly, and
				// it is set to 0.
				Component component = new Component{
					FarmId = farmId,
					Name = TemplateStrings.Component_Name,
					Category = 0
				};
				mComponentManager.Create(unitOfWork, farmId, component);

				// The default feed supplier is the only record that is flagged as self-produced.
				FeedSupplier feedSupplier = new FeedSupplier{
					FarmId = farmId,
					Name = TemplateStrings.FeedSupplier_Name_SelfProduced,
                    SelfProduced = true
				};
				mFeedSupplierManager.Create(unitOfWork, farmId, feedSupplier);

				Medicament medicament = new Medicament{
					FarmId = farmId,
					Name = TemplateStrings.Medicament_Name
				};
				mMedicamentManager.Create(unitOfWork, farmId, medicament);

				Vaccine vaccine = new Vaccine{
					FarmId = farmId,
					Name = TemplateStrings.Vaccine_Name
				};
				mVaccineManager.Create(unitOfWork, farmId, vaccine);

				Veterinarian veterinarian = new Veterinarian(){
					FarmId = farmId,
					Name = TemplateStrings.Veterinarian_Name
				};
				mVeterinarianManager.Create(unitOfWork, farmId, veterinarian);

				ServiceProvider serviceProvider = new ServiceProvider(){
					FarmId = farmId,
					Name = TemplateStrings.ServiceProvider_Name
				};
				mServiceProviderManager.Create(unitOfWork, farmId, serviceProvider);

				Oil oil = new Oil{
					FarmId = farmId,
					Name = TemplateStrings.Oil_Name
				};
				mOilManager.Create(unitOfWork, farmId, oil);

				OilSupplier oilSupplier = new OilSupplier{
					FarmId = farmId,
					Name = TemplateStrings.OilSupplier_Name
				};
				mOilSupplierManager.Create(unitOfWork, farmId, oilSupplier);

				Pesticide pesticide = new Pesticide{
					FarmId = farmId,
					Name = TemplateStrings.Pesticide_Name
				};
				mPesticideManager.Create(unitOfWork, farmId, pesticide);

				GasService gasService = new GasService{
					FarmId = farmId,
					Name = TemplateStrings.GasService_Name
				};
				mGasServiceManager.Create(unitOfWork, farmId, gasService);

				PowerService powerService = new PowerService{
					FarmId = farmId,
					Name = TemplateStrings.PowerService_Name
				};
				mPowerServiceManager.Create(unitOfWork, farmId, powerService);

				WaterService waterService = new WaterService{
					FarmId = farmId,
					Name = TemplateStrings.WaterService_Name
				};
				mWaterServiceManager.Create(unitOfWork, farmId, waterService);

				Disinfectant disinfectant = new Disinfectant{
					FarmId = farmId,
					Name = TemplateStrings.Disinfectant_Name
				};
				mDisinfectantManager.Create(unitOfWork, farmId, disinfectant);

				InternetService internetService = new InternetService{
					FarmId = farmId,
					Name = TemplateStrings.InternetService_Name
				};
				mInternetServiceManager.Create(unitOfWork, farmId, internetService);

				// Commits only after all 17 records have been handed to their managers.
				unitOfWork.Commit();
			}
		}

		/// <summary>
		/// Builds the farm model for the first wizard page. Only TimezoneId is preset, and then the
		/// manager creates and initializes the matching property list.
		/// </summary>
		ModelData<Farm> GetFarmData()
		{
			var farm = new Farm
			{
				//TimezoneId must be set before the properties are initialized
				TimezoneId = GetDeviceTimeZoneId()
			};

			var farmProperties = mFarmManager.GetPropertyListAndInit(farm);
			ModelData<Farm> data = new ModelData<Farm>
			{
				Model = farm,
				Properties = farmProperties
			};
			return data;
		}

		/// <summary>
		/// Resolves the device timezone id against the timezone table. If the device id is not
		/// found there, it looks up a zone by the base UTC offset in whole minutes; for example
		/// UTC+05:30 gives 330. BaseUtcOffset ignores daylight saving time. If neither lookup finds
		/// a zone, the device's own id is returned unchanged.
		/// </summary>
		string GetDeviceTimeZoneId()
		{
			var tzId = mTimeZoneInfoHelper.GetLocalTimezoneId();
			var tz = mTimezoneManager.GetData(tzId);
			if (tz == null)
			{
				// fall back to a timezone with the device's UTC offset
				tz = mTimezoneManager.GetByUtcOffset((int)TimeZoneInfo.Local.BaseUtcOffset.TotalMinutes);
			}
			// Switches to the id of the zone that was found. This only changes the id when the
			// fallback matched by offset.
			if (tz != null && tzId != tz.Id)
			{
				tzId = tz.Id;
			}
			return tzId;
		}

		#region HousePage

		public string HousePageTitle => MainStrings.FarmWizard_House_Title;

		/// <summary>
		/// Turns the wizard's locations into list rows, keeping their order. One NameProperty and
		/// one ProductionTypeProperty are reused for all locations: each is pointed at the current
		/// location through Obj and then initialized before its display values are read.
		/// </summary>
		public Task<MilezoEventArgs<List<HouseListLocationModel>>> GetLocationData(List<Location> locations)
		{
			return PerformTask(nameof(FarmWizardController) + "." + nameof(GetLocationData), ct => 
			{
				List<HouseListLocationModel> models = new List<HouseListLocationModel>();

				MILEZO.MOB.Data.Locations.Property.NameProperty nameProp = new MILEZO.MOB.Data.Locations.Property.NameProperty(); //we could write a nameProvider, if this is used multiple times
				ProductionTypeProperty prodTypeProp = new ProductionTypeProperty(); //we could write a prodTypeProvider, if this is used multiple times

				foreach (var location in locations)
				{
					nameProp.Obj = location;
					nameProp.Initialize();
					prodTypeProp.Obj = location;
					prodTypeProp.Initialize();

					// IsBFNIntegrated is true only when DeviceId is neither null nor empty.
					HouseListLocationModel model = new HouseListLocationModel
					{
						Id = location.Id,
						Name = nameProp.GetDisplay(),
						ProductionType = prodTypeProp.EnumValue,
						ProductionTypeName = prodTypeProp.GetDisplay(),
						Priority = location.Priority,
						IsBFNIntegrated = location.DeviceId != null && location.DeviceId != string.Empty
					};

					models.Add(model);
				}
				return PackageTaskResult(models);
			});
		}

		/// <summary>
		/// Returns a new list holding one Location built by the copy constructor for each item, in
		/// the same order. The GetDataCopy overloads below follow the same pattern for the other
		/// row and model types.
		/// </summary>
		public List<Location> GetDataCopy(List<Location> oriData)
		{
			List<Location> models = new List<Location>();

			foreach (var oriModel in oriData)
			{
				var model = new Location(oriModel);
				models.Add(model);
			}
			return models;
		}

		public List<HouseListLocationModel> GetDataCopy(List<HouseListLocationModel> oriData)
		{
			List<HouseListLocationModel> models = new List<HouseListLocationModel>();

			foreach (var oriModel in oriData)
			{
				var model = new HouseListLocationModel(oriModel);
				models.Add(model);
			}
			return models;
		}

		/// <summary>
		/// Returns an Info-level ExceedMaxHouse error once the current count has reached
		/// MAX_HOUSES_PER_FARM. With a maximum of 10, a count of 9 passes and a count of 10 is
		/// rejected. An empty MilezoEventArgs means the house may be added.
		/// </summary>
		public MilezoEventArgs CheckAddHouse(int currentHouseCount)
		{
			if (currentHouseCount >= AppConstants.MAX_HOUSES_PER_FARM)
			{
				return new MilezoEventArgs(mErrorHelper.GetMobErrorInfo(SharedMainErrorCode.ExceedMaxHouse, MobErrorType.Info));
			}
			else
			{
				return new MilezoEventArgs();
			}
		}

		/// <summary>
		/// Moves the item at source to destination in place and then renumbers priorities. Equal
		/// indices, or an index at or past the end of the list, leave the list unchanged.
		/// </summary>
		public void ReorderData(List<Location> data, int source, int destination)
		{
			if (source != destination && data.Count > source && data.Count > destination)
			{
				var inserted = data[source];
				// The item is inserted before the old copy is removed, so the removal index must
				// allow for the shift. Moving down (source 1, destination 3): the insert at 4
				// leaves the old copy at 1. Moving up (source 3, destination 1): the insert at 1
				// pushes the old copy to 4.
				int removePos = destination > source ? source : source + 1;
				// Moving down inserts one past destination, because the later removal of the
				// earlier copy pulls it back to destination. With source 1 and destination 3, it
				// is inserted at 4 and ends at 3.
				int insertPos = source > destination ? destination : destination + 1;

				data.Insert(insertPos, inserted);
				data.RemoveAt(removePos);
				// Must run after the list has its final order, since priorities are reassigned
				// from the list positions.
				PrioritySortingHelper<Location>.ReorderPriorityAt(data, destination);
			}
		}
		#endregion

		#region SiloPage

		public string SiloPageTitle => MainStrings.FarmWizard_Silo_Title;

		/// <summary>
		/// Builds silo list rows from the wizard's silos, reusing one NameProperty in the same way
		/// GetLocationData does. Each row shows how many pending links point to that silo.
		/// </summary>
		public Task<MilezoEventArgs<List<SiloListSiloModel>>> GetSiloData(FarmWizardData wizardData)
		{
			return PerformTask(nameof(FarmWizardController) + "." + nameof(GetSiloData), ct =>
			{
				List<SiloListSiloModel> models = new List<SiloListSiloModel>();

				MILEZO.MOB.Data.Silos.Property.NameProperty nameProp = new MILEZO.MOB.Data.Silos.Property.NameProperty(); //we could write a nameProvider, if this is used multiple times

				foreach (var silo in wizardData.Silos)
				{
					nameProp.Obj = silo;
					nameProp.Initialize();
					// Counts the wizard's pending links for this silo, not links stored in the
					// database.
					int connectionCount = wizardData.SiloLocations.Count(i => i.SiloId == silo.Id);

					SiloListSiloModel model = new SiloListSiloModel
					{
						Id = silo.Id,
						Name = nameProp.GetDisplay(),
						ConnectionCount = String.Format(MainStrings.SiloList_Connections, connectionCount),
						IsBFNIntegrated = silo.DeviceId != null && silo.DeviceId != string.Empty
					};
					models.Add(model);
				}
				return PackageTaskResult(models);
			});
		}

		public List<Silo> GetDataCopy(List<Silo> oriData)
		{
			List<Silo> models = new List<Silo>();

			foreach (var oriModel in oriData)
			{
				var model = new Silo(oriModel);
				models.Add(model);
			}
			return models;
		}

		public List<SiloLocation> GetDataCopy(List<SiloLocation> oriData)
		{
			List<SiloLocation> models = new List<SiloLocation>();

			foreach (var oriModel in oriData)
			{
				var model = new SiloLocation(oriModel);
				models.Add(model);
			}
			return models;
		}

		public List<SiloListSiloModel> GetDataCopy(List<SiloListSiloModel> oriData)
		{
			List<SiloListSiloModel> models = new List<SiloListSiloModel>();

			foreach (var oriModel in oriData)
			{
				var model = new SiloListSiloModel(oriModel);
				models.Add(model);
			}
			return models;
		}

		/// <summary>
		/// Same rule as CheckAddHouse, using MAX_SILOS_PER_FARM and the ExceedMaxSilo code.
		/// </summary>
		public MilezoEventArgs CheckAddSilo(int currentSiloCount)
		{
			if (currentSiloCount >= AppConstants.MAX_SILOS_PER_FARM)
			{
				return new MilezoEventArgs(mErrorHelper.GetMobErrorInfo(SharedMainErrorCode.ExceedMaxSilo, MobErrorType.Info));
			}
			else
			{
				return new MilezoEventArgs();
			}
		}

		/// <summary>
		/// Same index arithmetic as the Location version. Moving down with list A B C D, source 0
		/// and destination 2: the insert at 3 gives A B C A D, and removing at 0 gives B C A D, so
		/// A ends at index 2.
		/// </summary>
		public void ReorderData(List<Silo> data, int source, int destination)
		{
			if (source != destination && data.Count > source && data.Count > destination)
            {
				var inserted = data[source];
				int removePos = destination > source ? source : source + 1;
				int insertPos = source > destination ? destination : destination + 1;

				data.Insert(insertPos, inserted);
				data.RemoveAt(removePos);
				PrioritySortingHelper<Silo>.ReorderPriorityAt(data, destination);
			}
		}

		/// <summary>
		/// Returns true as soon as some silo has no pending link whose SiloId matches its Id. An
		/// empty silo list gives false, while silos with no links at all give true.
		/// </summary>
		public bool HasSiloWithoutLocations(FarmWizardData data)
		{
			foreach (var silo in data.Silos)
            {
				if (data.SiloLocations.All(s1 => s1.SiloId != silo.Id))
					return true;
			}
			return false;
		}
		#endregion
	}
}
