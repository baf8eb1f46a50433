/*
 * Turns the silos entered in a farm setup wizard into list rows, checks and reorders them, and
 * then writes the whole wizard result to the database. The wizard's FarmWizardData carries the
 * farm, locations, silos and silo-to-location links between calls. SetupFarm runs the creation
 * steps in a fixed order: organization, farm, locations, silos, silo links, then default master
 * data. The organization id feeds the farm, and the farm id feeds every later step. Each step
 * opens and commits its own writable unit of work before the next one starts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using MILEZO.MOB.Common;
using MILEZO.MOB.Common.Priority;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Masterdata.AnimalSuppliers;
using MILEZO.MOB.Data.Masterdata.CleaningSubstances;
using MILEZO.MOB.Data.Masterdata.Components;
using MILEZO.MOB.Data.Masterdata.Disinfectants;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Masterdata.GasServices;
using MILEZO.MOB.Data.Masterdata.InternetServices;
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Masterdata.Oils;
using MILEZO.MOB.Data.Masterdata.OilSuppliers;
using MILEZO.MOB.Data.Masterdata.PowerServices;
using MILEZO.MOB.Data.Masterdata.Pesticides;
using MILEZO.MOB.Data.Masterdata.ServiceProviders;
using MILEZO.MOB.Data.Masterdata.Suppliers;
using MILEZO.MOB.Data.Masterdata.Vaccines;
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Masterdata.WaterServices;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.Property;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.Plugins.Main.Core.Error;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Setup.Silos;
using MILEZO.Shared.Plugins.Main.Error;

using MOB.Common;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;


namespace MILEZO.MOB.Plugins.Main.Core.Setup.Wizard
{
	
	/// <summary>
	/// Work passed to PerformTask runs on the medium-priority scheduler handed to the
	/// CoreController base.
	/// </summary>
	public class FarmWizardSiloController : CoreController
	{
		public string Title
		{
			get { return MainStrings.FarmWizard_Silo_Title; }
		}
		
		private readonly IDatabaseService mDbService;
		private readonly IMilezoAppService mAppService;
		
		private readonly ApplicationSettings mAppSettings;		
		private readonly OrganizationManager mOrganizationManager;
		private readonly FarmManager mFarmManager;
		private readonly LocationManager mLocationManager;
		private readonly SiloManager mSiloManager;
		private readonly SiloLocationManager mSiloLocationManager;

		/// <summary>
		/// Builds the error info that CheckAddSilo returns when the silo limit is reached.
		/// </summary>
		private readonly MainErrorHelper mErrorHelper;		
		
		/// <summary>
		/// These master data managers are set only in the constructor and are used only by
		/// CreateMasterDatas, one default record each.
		/// </summary>
		private AnimalCatcherManager mAnimalCatcherManager;
		private AnimalSupplierManager mAnimalSupplierManager;
		private CleaningSubstanceManager mCleaningSubstanceManager;
		private ComponentManager mComponentManager;
		private DisinfectantManager mDisinfectantManager;
		private FeedSupplierManager mFeedSupplierManager;
		private GasServiceManager mGasServiceManager;
		private MedicamentManager mMedicamentManager;
		private OilManager mOilManager;
		private OilSupplierManager mOilSupplierManager;
		private PowerServiceManager mPowerServiceManager;
		private PesticideManager mPesticideManager;
		private ServiceProviderManager mServiceProviderManager;
		private SupplierManager mSupplierManager;
		private VaccineManager mVaccineManager;
		private VeterinarianManager mVeterinarianManager;
		private WaterServiceManager mWaterServiceManager;
		private InternetServiceManager mInternetServiceManager;
		
		public FarmWizardSiloController(
			ITaskSchedulerProvider schedulerProvider
			, IDatabaseService dbService
			, IMilezoAppService appService
			, ApplicationSettings appSettings
			, OrganizationManager organizationManager
			, FarmManager farmManager
			, LocationManager locationManager
			, SiloManager siloManager
			, SiloLocationManager siloLocationManager
			, AnimalCatcherManager animalCatcherManager
			, AnimalSupplierManager animalSupplierManager
			, CleaningSubstanceManager cleaningSubstanceManager
			, ComponentManager componentManager
			, DisinfectantManager disinfectantManager
			, FeedSupplierManager feedSupplierManager
			, GasServiceManager gasServiceManager
			, MedicamentManager medicamentManager
			, OilManager oilManager
			, OilSupplierManager oilSupplierManager
			, PowerServiceManager powerServiceManager
			, PesticideManager pesticideManager
			, ServiceProviderManager serviceProviderManager
			, SupplierManager supplierManager
			, VaccineManager vaccineManager
			, VeterinarianManager veterinarianManager
			, WaterServiceManager waterServiceManager
			, InternetServiceManager internetServiceManager)
			: base(schedulerProvider.MediumPriorityScheduler)
		{
			mDbService = dbService;
			mAppService = appService;

			mAppSettings = appSettings;				
			mOrganizationManager = organizationManager;
			mFarmManager = farmManager;
			mLocationManager = locationManager;
			mSiloManager = siloManager;
			mSiloLocationManager = siloLocationManager;

			mErrorHelper = new MainErrorHelper();
			
			mAnimalCatcherManager = animalCatcherManager;
			mAnimalSupplierManager = animalSupplierManager;
			mCleaningSubstanceManager = cleaningSubstanceManager;
			mComponentManager = componentManager;
			mDisinfectantManager = disinfectantManager;
			mFeedSupplierManager = feedSupplierManager;
			mGasServiceManager = gasServiceManager;
			mMedicamentManager = medicamentManager;
			mOilManager = oilManager;
			mOilSupplierManager = oilSupplierManager;
			mPowerServiceManager = powerServiceManager;
			mPesticideManager = pesticideManager;
			mServiceProviderManager = serviceProviderManager;
			mSupplierManager = supplierManager;
			mVaccineManager = vaccineManager;
			mVeterinarianManager = veterinarianManager;
			mWaterServiceManager = waterServiceManager;
			mInternetServiceManager = internetServiceManager;
		}


		/// <summary>
		/// Each row gets the silo's display name, a formatted count of its silo links, and an
		/// integration flag. The flag is true only when DeviceId is neither null nor empty. The
		/// result is packaged through PackageTaskResult inside the scheduled task.
		/// </summary>
		public Task<MilezoEventArgs<List<SiloListSiloModel>>> GetData(FarmWizardData wizardData)
		{
			return PerformTask("FarmWizardSiloController.GetData", ct =>
			{
				List<SiloListSiloModel> data = new List<SiloListSiloModel>();
				// One NameProperty is reused for every silo, so Obj must be reassigned and
				// Initialize called again before each GetDisplay.
				NameProperty name = new NameProperty();

				foreach (Silo silo in wizardData.Silos)
				{
					name.Obj = silo;
					name.Initialize();

					// Counts links in the wizard's in-memory list rather than the database, so
					// links not yet saved are included; a silo with none shows a count of 0.
					int count = wizardData.SiloLocations.Count(i => i.SiloId == silo.Id);

					SiloListSiloModel model = new SiloListSiloModel
					{
						Id = silo.Id,
						Name = name.GetDisplay(),
						ConnectionCount = string.Format(MainStrings.SiloList_Connections, count),
						IsBFNIntegrated = (silo.DeviceId != null) && (silo.DeviceId != string.Empty)
					};

					data.Add(model);
				}
				
				return PackageTaskResult(data);
			});
		}

		/// <summary>
		/// The limit check is inclusive, so a farm already holding exactly MAX_SILOS_PER_FARM silos
		/// gets the ExceedMaxSilo info result. Any lower count gets an empty MilezoEventArgs.
		/// </summary>
		public MilezoEventArgs CheckAddSilo(int currentSiloCount)
		{
			if (currentSiloCount >= AppConstants.MAX_SILOS_PER_FARM)
			{
				return new MilezoEventArgs(mErrorHelper.GetMobErrorInfo(SharedMainErrorCode.ExceedMaxSilo, MobErrorType.Info));
			}

			return new MilezoEventArgs();
		}

		/// <summary>
		/// Returns a new list of new Silo instances, each built by the Silo constructor that takes
		/// the original. Adding, removing or reordering entries in the copy leaves oriData's list
		/// unchanged.
		/// </summary>
		public List<Silo> GetDataCopy(List<Silo> oriData)
		{
			List<Silo> copy = new List<Silo>();
			foreach (Silo silo in oriData)
			{
				Silo newSilo = new Silo(silo);
				copy.Add(newSilo);
			}
			return copy;
		}

		/// <summary>
		/// Same pattern as the Silo overload, building each entry through the SiloLocation
		/// constructor that takes the original.
		/// </summary>
		public List<SiloLocation> GetDataCopy(List<SiloLocation> oriData)
		{
			List<SiloLocation> copy = new List<SiloLocation>();
			foreach (SiloLocation siloloc in oriData)
			{
				SiloLocation newSiloLoc = new SiloLocation(siloloc);
				copy.Add(newSiloLoc);
			}
			return copy;
		}

		/// <summary>
		/// Same pattern again, through the SiloListSiloModel constructor that takes the original
		/// row.
		/// </summary>
		public List<SiloListSiloModel> GetDataCopy(List<SiloListSiloModel> oriData)
		{
			List<SiloListSiloModel> copy = new List<SiloListSiloModel>();
			foreach (SiloListSiloModel silo in oriData)
			{
				SiloListSiloModel newSilo = new SiloListSiloModel(silo);
				copy.Add(newSilo);
			}
			return copy;
		}
		
		/// <summary>
		/// Moves the silo at source so it ends up at index destination. If the indices are equal,
		/// or either one is not below data.Count, the list is left untouched and nothing is
		/// reported.
		/// </summary>
		public void ReorderData(List<Silo> data, int source, int destination)
		{
			if (source != destination)
			{
				if ((data.Count > source) && (data.Count > destination))
				{
					Silo silo = data[source];

					// Because the item is inserted at its new location before the old
					// one is removed, the remove index is incremented if the destination
					// lies before the source, and the add index is incremented if the
					// destination lies after the source
					int removeIndex = ((destination > source) ? source : (source + 1));
					// Worked example moving forward, with [A,B,C,D,E], source 1 and destination 3.
					// addIndex is 4, so the insert gives [A,B,C,D,B,E]. removeIndex is 1, so the
					// remove gives [A,C,D,B,E], with B at index 3. Moving back from 3 to 1
					// instead: insert at 1 gives [A,D,B,C,D,E], and removing index 4 leaves
					// [A,D,B,C,E].
					int addIndex = ((source > destination) ? destination : (destination + 1));

					data.Insert(addIndex, silo);
					data.RemoveAt(removeIndex);
					
					// Runs after the move, so the helper sees the final order and the moved silo's
					// final index.
					PrioritySortingHelper<Silo>.ReorderPriorityAt(data, destination);
				}
			}
		}


		/// <summary>
		/// Returns true as soon as one silo has no SiloLocation with its Id. All is true on an
		/// empty sequence, so any silo with an empty link list counts. With no silos at all the
		/// result is false.
		/// </summary>
		public bool HasSiloWithoutLocations(FarmWizardData data)
		{
			foreach (var silo in data.Silos)
			{
				if (data.SiloLocations.All(s1 => s1.SiloId != silo.Id))
				{
					return true;
				}
			}

			return false;
		}


		/// <summary>
		/// The order of the calls matters. CreateFarm needs the organization's id, and the later
		/// steps read data.FarmData.Model.Id. Each step commits separately, so this method does not
		/// undo earlier commits if a later step throws.
		/// </summary>
		public Task<MilezoEventArgs> SetupFarm(FarmWizardData data)
		{
			return PerformTask("FarmWizardSiloController.SetupFarm", ct =>
			{
				Organization organization = CreateOrganization();
				CreateFarm(data, organization);
				CreateLocations(data);
				CreateSilos(data);
				CreateSiloLocations(data);
				// The farm id is read here, after CreateFarm has run, and not captured any
				// earlier.
				CreateMasterDatas(data.FarmData.Model.Id);
				// The delegate returns a task, so the plain success result is wrapped with
				// Task.FromResult.
				return Task.FromResult(new MilezoEventArgs());
			});
		}

		/// <summary>
		/// Uses the organization currently selected in the application settings if there is one.
		/// Otherwise it creates a new one named from TemplateStrings.Default_Organization. The unit
		/// of work is committed in both cases, even when only a read happened.
		/// </summary>
		private Organization CreateOrganization()
		{
			using (DatabaseUnitOfWork uow = mDbService.CreateWritable(true))
			{
				Organization organization;

				if (mAppSettings.SelectedOrganization != null)
				{
					organization = mOrganizationManager.GetData(uow, mAppSettings.SelectedOrganization);
				}
				else
				{
					organization = new Organization()
					{
						Name = TemplateStrings.Default_Organization
					};

					mOrganizationManager.CreateData(uow, organization);
				}

				uow.Commit();

				return organization;
			}
		}

		/// <summary>
		/// Overwrites the wizard's OrgId, Priority and FarmType with the organization's id and zero
		/// before creating the farm.
		/// </summary>
		private void CreateFarm(FarmWizardData data, Organization org)
		{
			using (DatabaseUnitOfWork uow = mDbService.CreateWritable(true))
			{				
				data.FarmData.Model.OrgId = org.Id;
				data.FarmData.Model.Priority = 0;
				data.FarmData.Model.FarmType = 0;

				mFarmManager.Create(uow, org.Id, data.FarmData.Model);

				// Marks the new farm as the selected farm in the same unit of work, so creating
				// and selecting it are committed together.
				mAppService.SetSelectedFarm(uow, data.FarmData.Model);
				
				uow.Commit();
			}
		}

		/// <summary>
		/// Every location in the wizard is created under the farm id within one unit of work. An
		/// empty list simply commits with nothing added.
		/// </summary>
		private void CreateLocations(FarmWizardData data)
		{
			using (DatabaseUnitOfWork uow = mDbService.CreateWritable(true))
			{
				foreach (Location location in data.Locations)
				{
					mLocationManager.Create(uow, data.FarmData.Model.Id, location);
				}

				uow.Commit();
			}
		}
		
		/// <summary>
		/// Silos are created in list order, which is the order left by ReorderData, all in one
		/// commit.
		/// </summary>
		private void CreateSilos(FarmWizardData data)
		{
			using (DatabaseUnitOfWork uow = mDbService.CreateWritable(true))
			{
				foreach (Silo silo in data.Silos)
				{
					mSiloManager.Create(uow, data.FarmData.Model.Id, silo);
				}

				uow.Commit();
			}
		}

		/// <summary>
		/// Runs after CreateSilos so the silos these links refer to have already been written.
		/// </summary>
		private void CreateSiloLocations(FarmWizardData data)
		{
			using (DatabaseUnitOfWork uow = mDbService.CreateWritable(true))
			{
				foreach (SiloLocation location in data.SiloLocations)
				{
					mSiloLocationManager.Create(uow, data.FarmData.Model.Id, location);
				}
				
				uow.Commit();
			}
		}

		/// <summary>
		/// Seeds the new farm with one default record for each master data kind, named from
		/// TemplateStrings. All of them are written in a single unit of work with one commit at the
		/// end. FarmId is set on each entity and also passed to each manager's Create.
		/// </summary>
		private void CreateMasterDatas(string farmId)
		{
			using (DatabaseUnitOfWork uow = mDbService.CreateWritable(true))
			{
				var animalCatcher = new AnimalCatcher()
				{
					FarmId = farmId,
					Name = TemplateStrings.AnimalCatcher_Name
				};
				mAnimalCatcherManager.Create(uow, farmId, animalCatcher);
					
				var animalSupp = new AnimalSupplier()
				{
					FarmId = farmId,
					Name = TemplateStrings.AnimalSupplier_Name
				};
				mAnimalSupplierManager.Create(uow, farmId, animalSupp);
						
				var cleanSubstance = new CleaningSubstance()
				{
					FarmId = farmId,
					Name = TemplateStrings.CleaningSubstance_Name
				};
				mCleaningSubstanceManager.Create(uow, farmId, cleanSubstance);

				// Unlike the other defaults, the component also gets a category, set to the
				// Mineral value of the shared Component.Category enum.
				var component = new Component()
				{
					FarmId = farmId,
					Name = TemplateStrings.Component_Name,
					Category = (int)MILEZO.Shared.Plugins.Main.Component.Category.Mineral
				};
				mComponentManager.Create(uow, farmId, component);

				var disinfectant = new Disinfectant()
				{
					FarmId = farmId,
					Name = TemplateStrings.Disinfectant_Name
				};
				mDisinfectantManager.Create(uow, farmId, disinfectant);

				// The default feed supplier is flagged SelfProduced and uses the self-produced
				// template name.
				var feedSupplier = new FeedSupplier()
				{
					FarmId = farmId,
					Name = TemplateStrings.FeedSupplier_Name_SelfProduced,
					SelfProduced = true
				};
				mFeedSupplierManager.Create(uow, farmId, feedSupplier);

				var gasType = new GasService()
				{
					FarmId = farmId,
					Name = TemplateStrings.GasService_Name
				};
				mGasServiceManager.Create(uow, farmId, gasType);

				var medicament = new Medicament()
				{
					FarmId = farmId,
					Name = TemplateStrings.Medicament_Name
				};
				mMedicamentManager.Create(uow, farmId, medicament);

				var oil = new Oil()
				{
					FarmId = farmId,
					Name = TemplateStrings.Oil_Name
				};
				mOilManager.Create(uow, farmId, oil);

				var oilSupp = new OilSupplier()
				{
					FarmId = farmId,
					Name = TemplateStrings.OilSupplier_Name
				};
				mOilSupplierManager.Create(uow, farmId, oilSupp);

				var powerTypes = new PowerService()
				{
					FarmId = farmId,
					Name = TemplateStrings.PowerService_Name
				};
				mPowerServiceManager.Create(uow, farmId, powerTypes);

				var pesticide = new Pesticide()
				{
					FarmId = farmId,
					Name = TemplateStrings.Pesticide_Name
				};
				mPesticideManager.Create(uow, farmId, pesticide);

				var serviceProv = new ServiceProvider()
				{
					FarmId = farmId,
					Name = TemplateStrings.ServiceProvider_Name
				};
				mServiceProviderManager.Create(uow, farmId, serviceProv);

				var supplier = new Supplier()
				{
					FarmId = farmId,
					Name = TemplateStrings.Supplier_Name
				};
				mSupplierManager.Create(uow, farmId, supplier);

				var vaccine = new Vaccine()
				{
					FarmId = farmId,
					Name = TemplateStrings.Vaccine_Name
				};
				mVaccineManager.Create(uow, farmId, vaccine);

				var vet = new Veterinarian()
				{
					FarmId = farmId,
					Name = TemplateStrings.Veterinarian_Name
				};
				mVeterinarianManager.Create(uow, farmId, vet);

				var waterType = new WaterService()
				{
					FarmId = farmId,
					Name = TemplateStrings.WaterService_Name
				};
				mWaterServiceManager.Create(uow, farmId, waterType);

				var internetService = new InternetService()
				{
					FarmId = farmId,
					Name = TemplateStrings.InternetService_Name
				};
				mInternetServiceManager.Create(uow, farmId, internetService);

				uow.Commit();
			}
		}
	}
}
