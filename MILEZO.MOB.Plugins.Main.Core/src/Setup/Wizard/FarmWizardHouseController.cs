/*
 * Backs the house step of the farm setup wizard. GetData maps each Location to a
 * HouseListLocationModel with display name, production type and priority, on the medium-priority
 * scheduler. The GetDataCopy overloads return new lists built through each element type's copy
 * constructor. CheckAddHouse enforces the per-farm house limit. ReorderData moves one location
 * within the list and then has the priority helper renumber priorities from the new position.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;

using MILEZO.MOB.Core;
using MILEZO.MOB.Common;
using MILEZO.MOB.Common.Priority;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Property;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.Shared.Core.Enums;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Error;
using MILEZO.Shared.Plugins.Main.Error;
using MILEZO.MOB.Plugins.Main.Core.Setup.Houses;

using MOB.Common;
using MOB.Common.TaskAction;
using MOB.Common.Error;


namespace MILEZO.MOB.Plugins.Main.Core.Setup.Wizard {
    public class FarmWizardHouseController : CoreController {

        private readonly MainErrorHelper mErrorHelper;
        #region Properities
        public string Title {
            get {
                return MainStrings.FarmWizard_House_Title;
            }
        }
        #endregion

        public FarmWizardHouseController(ITaskSchedulerProvider schedulerProvider) : base(schedulerProvider.MediumPriorityScheduler) {
            mErrorHelper = new MainErrorHelper();
        }

        #region Public Interface

        public Task<MilezoEventArgs<List<HouseListLocationModel>>> GetData(List<Location> locations) {

            return PerformTask("FarmWizardHouseController.GetData", ct => {
                var result = new List<HouseListLocationModel>();
                // One property object of each kind is reused for every location. Each pass sets
                // Obj before calling Initialize, so GetDisplay and EnumValue read from the current
                // location.
                NameProperty nameProperty = new NameProperty();
                ProductionTypeProperty prodProperty = new ProductionTypeProperty();

                foreach (Location location in locations) {
                    nameProperty.Obj = location;
                    nameProperty.Initialize();
                    prodProperty.Obj = location;
                    prodProperty.Initialize();

                    // A location counts as integrated only when DeviceId is neither null nor
                    // empty.
                    HouseListLocationModel model = new HouseListLocationModel() {
                        Id = location.Id,
                        Name = nameProperty.GetDisplay(),
                        ProductionType = prodProperty.EnumValue,
                        ProductionTypeName = prodProperty.GetDisplay(),
                        Priority = location.Priority,
                        IsBFNIntegrated = location.DeviceId != null && location.DeviceId != string.Empty,
                    };

                    result.Add(model);
                }

                return PackageTaskResult(result);
            });
        }

        /// <summary>
        /// Returns a new list of the same length and order, in which each element is a new Location
        /// made by its copy constructor. An empty input gives an empty list.
        /// </summary>
        public List<Location> GetDataCopy(List<Location> oriData) {

            var copy = new List<Location>();

            foreach (var location in oriData) {

                var l = new Location(location);
                copy.Add(l);
            }
            return copy;
        }

        public List<SiloLocation> GetDataCopy(List<SiloLocation> oriData) {

            var copy = new List<SiloLocation>();

            foreach (var location in oriData) {

                var l = new SiloLocation(location);
                copy.Add(l);
            }
            return copy;
        }

        public List<HouseListLocationModel> GetDataCopy(List<HouseListLocationModel> oriData) {

            var copy = new List<HouseListLocationModel>();

            foreach (var location in oriData) {

                var l = new HouseListLocationModel(location);
                copy.Add(l);
            }
            return copy;
        }

        /// <summary>
        /// Fails with a validation error once the count reaches the limit. With a limit of N, a
        /// count of N-1 passes and a count of N fails, because one more house would exceed the
        /// limit. Otherwise it returns an empty MilezoEventArgs.
        /// </summary>
        public MilezoEventArgs CheckAddHouse(int currentHouseCount) {

            if (currentHouseCount >= AppConstants.MAX_HOUSES_PER_FARM) {

                return new MilezoEventArgs(mErrorHelper.GetMobErrorInfo(SharedMainErrorCode.ExceedMaxHouse, MobErrorType.Validation));
            }

            return new MilezoEventArgs();
        }

        public void ReorderData(List<Location> data, int source, int destination) {
            // Equal indices, or any index at or past the end of the list, leave the list and its
            // priorities untouched.
            if (source == destination) {
                return;
            }

            if (data.Count <= source || data.Count <= destination) {
                return;
            }

            Location location = data[source];

            // The item is inserted before the old entry is removed, so both indices allow for that
            // shift. Moving down, source 1 to destination 3 in [A,B,C,D]: insert at 4 gives
            // [A,B,C,D,B], and remove at 1 gives [A,C,D,B]. Moving up, source 3 to destination 1:
            // insert at 1 gives [A,D,B,C,D], and remove at 4 gives [A,D,B,C].
            int removeIndex = destination > source ? source : source + 1;
            int addIndex = source > destination ? destination : destination + 1;


            data.Insert(addIndex, location);
            data.RemoveAt(removeIndex);

            // After the move the item sits exactly at index destination, which is the position
            // handed to the priority helper.
            PrioritySortingHelper<Location>.ReorderPriorityAt(data, destination);
        }

        #endregion
    }
}
