/*
 * Pairs resource path strings with sync-changes controller types, and pairs the same strings with
 * data managers whose DeleteAll clears that resource. The constructor runs seven Init methods, and
 * each passes its path strings and controller types to base.AddFarmResource. The
 * DeleteResourceData override later receives one path and hands it to seven Delete methods, one
 * per group. Each Delete method compares the path with its own literal strings, resolves only the
 * matching manager from the inherited mContainer, and returns that manager's DeleteAll value or 0.
 * The strings in an Init method and in its Delete partner must stay identical, because a path with
 * no delete branch quietly yields 0.
 */
using MILEZO.MOB.Data.Sync.Controller;
using MOB.Common.DB;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges
{
    /// <summary>
    /// Declares no fields of its own; all work goes through base.AddFarmResource and the inherited
    /// mContainer, so the class amounts to a table pairing path strings with controller and manager
    /// types.
    /// </summary>
    public class ProductionSyncChangesManager : BaseSyncChangesManager
    {
        /// <summary>
        /// Registers the single batch path; the string must match the branch in
        /// DeleteBatchResourceData character for character.
        /// </summary>
        private void InitBatchResources()
        {
            base.AddFarmResource("batchreminders", typeof(BatchReminderSyncChangesController));
        }

        /// <summary>
        /// Returns the int from BatchReminderManager.DeleteAll when resourceId is exactly
        /// "batchreminders", and 0 for null or any other path, so DeleteResourceData can call it
        /// with every id without first checking which group owns the id.
        /// </summary>
        private int DeleteBatchResourceData(DatabaseUnitOfWork writableDb, string contextId, string resourceId)
        {
            int result = 0;
            // Null lands in this empty branch, so the method returns 0 without resolving any
            // manager; string == would also be false for null, so the branch only short-circuits
            // the remaining comparisons.
            if (resourceId == null)
            {
                // nothing here
            }
            else if (resourceId == "batchreminders")
            {
                // The manager is resolved only inside the matching branch, so a call for an
                // unrelated path never touches the container; if the type is not registered,
                // SimpleInjector's GetInstance throws and the exception propagates out of
                // DeleteResourceData.
                var batchReminderManager = mContainer.GetInstance<MILEZO.MOB.Data.BatchReminders.BatchReminderManager>();
                // Adding to a fresh 0 makes result equal to whatever DeleteAll returns; writableDb
                // is passed straight through, so the caller decides which unit of work the delete
                // runs in.
                result += batchReminderManager.DeleteAll(writableDb);
            }

            return result;
        }
        /// <summary>
        /// Registers eleven broiler/ paths, with activity controllers from
        /// ChickenBroiler.Activities and daily-input controllers from ChickenBroiler.DailyInputs;
        /// unlike the turkey and duck groups there is no broiler/moves path.
        /// </summary>
        private void InitChickenBroilerResources()
        {
            base.AddFarmResource("broiler/moveins", typeof(ChickenBroiler.Activities.ChickenBroilerMoveInSyncChangesController));
            base.AddFarmResource("broiler/moveouts", typeof(ChickenBroiler.Activities.ChickenBroilerMoveOutSyncChangesController));
            base.AddFarmResource("broiler/vaccinations", typeof(ChickenBroiler.Activities.ChickenBroilerVaccinationSyncChangesController));
            base.AddFarmResource("broiler/treatments", typeof(ChickenBroiler.Activities.ChickenBroilerTreatmentSyncChangesController));
            base.AddFarmResource("broiler/campylobacters", typeof(ChickenBroiler.Activities.ChickenBroilerCampylobacterSyncChangesController));
            base.AddFarmResource("broiler/houseempties", typeof(ChickenBroiler.Activities.ChickenBroilerHouseEmptySyncChangesController));
            base.AddFarmResource("broiler/deadbirds", typeof(ChickenBroiler.DailyInputs.ChickenBroilerDeadBirdSyncChangesController));
            base.AddFarmResource("broiler/weights", typeof(ChickenBroiler.DailyInputs.ChickenBroilerWeightSyncChangesController));
            base.AddFarmResource("broiler/feedconsumptions", typeof(ChickenBroiler.DailyInputs.ChickenBroilerFeedConsumptionSyncChangesController));
            base.AddFarmResource("broiler/waterconsumptions", typeof(ChickenBroiler.DailyInputs.ChickenBroilerWaterConsumptionSyncChangesController));
            base.AddFarmResource("broiler/notes", typeof(ChickenBroiler.DailyInputs.ChickenBroilerNoteSyncChangesController));
        }

        /// <summary>
        /// Uses the same pattern as the batch method for the eleven broiler/ paths. String == is an
        /// ordinal, case-sensitive match, so "Broiler/moveins" or a trailing slash falls through
        /// every branch and returns 0. Example: "broiler/weights" fails the null check and seven
        /// comparisons, then resolves ChickenBroilerWeightManager and returns its DeleteAll value.
        /// </summary>
        private int DeleteChickenBroilerResourceData(DatabaseUnitOfWork writableDb, string contextId, string resourceId)
        {
            int result = 0;
            // Null exits through this empty branch, and the method returns 0.
            if (resourceId == null) { }
            else if (resourceId == "broiler/moveins")
            {
                // No manager is cached in a field; each call does a fresh GetInstance lookup, so
                // whatever lifestyle the container assigns to the manager type decides whether the
                // instance is shared.
                var chickenBroilerMoveInManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveIns.ChickenBroilerMoveInManager>();
                result += chickenBroilerMoveInManager.DeleteAll(writableDb);
            }
            else if (resourceId == "broiler/moveouts")
            {
                var chickenBroilerMoveOutManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveOuts.ChickenBroilerMoveOutManager>();
                result += chickenBroilerMoveOutManager.DeleteAll(writableDb);
            }
            else if (resourceId == "broiler/vaccinations")
            {
                var chickenBroilerVaccinationManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Vaccinations.ChickenBroilerVaccinationManager>();
                result += chickenBroilerVaccinationManager.DeleteAll(writableDb);
            }
            else if (resourceId == "broiler/treatments")
            {
                var chickenBroilerTreatmentManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Treatments.ChickenBroilerTreatmentManager>();
                result += chickenBroilerTreatmentManager.DeleteAll(writableDb);
            }
            else if (resourceId == "broiler/campylobacters")
            {
                var chickenBroilerCampylobacterManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Campylobacters.ChickenBroilerCampylobacterManager>();
                result += chickenBroilerCampylobacterManager.DeleteAll(writableDb);
            }
            else if (resourceId == "broiler/houseempties")
            {
                // The path says houseempties while the manager sits in the HousesEmpty namespace;
                // only the string has to match the registration, not the namespace.
                var chickenBroilerHouseEmptyManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.HousesEmpty.ChickenBroilerHouseEmptyManager>();
                result += chickenBroilerHouseEmptyManager.DeleteAll(writableDb);
            }
            else if (resourceId == "broiler/deadbirds")
            {
                // Registration uses DailyInputs controllers for these paths, but deletion resolves
                // managers under Inputs.Raw, so moving a type means updating both sides
                // separately.
                var chickenBroilerDeadBirdManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds.ChickenBroilerDeadBirdManager>();
                result += chickenBroilerDeadBirdManager.DeleteAll(writableDb);
            }
            else if (resourceId == "broiler/weights")
            {
                var chickenBroilerWeightManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Weights.ChickenBroilerWeightManager>();
                result += chickenBroilerWeightManager.DeleteAll(writableDb);
            }
            else if (resourceId == "broiler/feedconsumptions")
            {
                var chickenBroilerFeedConsumptionManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions.ChickenBroilerFeedConsumptionManager>();
                result += chickenBroilerFeedConsumptionManager.DeleteAll(writableDb);
            }
            else if (resourceId == "broiler/waterconsumptions")
            {
                var chickenBroilerWaterConsumptionManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions.ChickenBroilerWaterConsumptionManager>();
                result += chickenBroilerWaterConsumptionManager.DeleteAll(writableDb);
            }
            else if (resourceId == "broiler/notes")
            {
                var chickenBroilerNoteManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Notes.ChickenBroilerNoteManager>();
                result += chickenBroilerNoteManager.DeleteAll(writableDb);
            }
            // Reached with 0 for null or an unmatched path; because the branches are an else-if
            // chain, at most one runs, and the result is that one manager's DeleteAll value.
            return result;
        }

        /// <summary>
        /// The base(container) initializer runs before the body, so the Init calls come after base
        /// construction and follow the same group order that DeleteResourceData uses.
        /// </summary>
        public ProductionSyncChangesManager(SimpleInjector.Container container) : base(container)
        {
            // Across all seven Init methods there are 60 distinct path strings and none repeats,
            // so no later call passes a path an earlier call already used.
            InitLocationResources();
            InitBatchResources();
            InitChickenBroilerResources();
            InitTurkeyBroilerResources();
            InitDuckBroilerResources();
            InitLayerCommercialResources();
            // Light inputs are registered last, matching their last place in DeleteResourceData.
            InitLightInputResources();
        }
        /// <summary>
        /// Sends the same resourceId to all seven group methods and sums what they return. The
        /// groups use disjoint prefixes, so at most one can match and the others add 0. Example:
        /// "turkey/notes" gives 0 from location, batch and chicken, n from
        /// TurkeyBroilerNoteManager.DeleteAll, then 0 from duck, layer and light, for a total of n.
        /// </summary>
        protected override int DeleteResourceData(DatabaseUnitOfWork writableDb, string contextId, string resourceId)
        {
            int result = 0;
            // Every group is called even after one has matched; the extra calls only compare
            // strings and resolve nothing.
            result += DeleteLocationResourceData(writableDb, contextId, resourceId);
            result += DeleteBatchResourceData(writableDb, contextId, resourceId);
            result += DeleteChickenBroilerResourceData(writableDb, contextId, resourceId);
            result += DeleteTurkeyBroilerResourceData(writableDb, contextId, resourceId);
            result += DeleteDuckBroilerResourceData(writableDb, contextId, resourceId);
            result += DeleteLayerCommercialResourceData(writableDb, contextId, resourceId);
            result += DeleteLightInputResourceData(writableDb, contextId, resourceId);

            // The sum does not reveal which group handled the path: 0 comes back for null, for an
            // unknown path, and whenever the matched manager's DeleteAll returns 0.
            return result;
        }

        /// <summary>
        /// Registers twelve duck/ paths, including duck/moves, which the chicken group lacks, and
        /// duck/maintainlitterqualities, which is paired with the LitterQuality controller.
        /// </summary>
        private void InitDuckBroilerResources()
        {
            base.AddFarmResource("duck/moveins", typeof(DuckBroiler.Activities.DuckBroilerMoveInSyncChangesController));
            base.AddFarmResource("duck/moveouts", typeof(DuckBroiler.Activities.DuckBroilerMoveOutSyncChangesController));
            base.AddFarmResource("duck/moves", typeof(DuckBroiler.Activities.DuckBroilerMoveSyncChangesController));
            base.AddFarmResource("duck/vaccinations", typeof(DuckBroiler.Activities.DuckBroilerVaccinationSyncChangesController));
            base.AddFarmResource("duck/treatments", typeof(DuckBroiler.Activities.DuckBroilerTreatmentSyncChangesController));
            base.AddFarmResource("duck/houseempties", typeof(DuckBroiler.Activities.DuckBroilerHouseEmptySyncChangesController));
            base.AddFarmResource("duck/deadbirds", typeof(DuckBroiler.DailyInputs.DuckBroilerDeadBirdSyncChangesController));
            base.AddFarmResource("duck/weights", typeof(DuckBroiler.DailyInputs.DuckBroilerWeightSyncChangesController));
            base.AddFarmResource("duck/feedconsumptions", typeof(DuckBroiler.DailyInputs.DuckBroilerFeedConsumptionSyncChangesController));
            base.AddFarmResource("duck/waterconsumptions", typeof(DuckBroiler.DailyInputs.DuckBroilerWaterConsumptionSyncChangesController));
            base.AddFarmResource("duck/notes", typeof(DuckBroiler.DailyInputs.DuckBroilerNoteSyncChangesController));
            base.AddFarmResource("duck/maintainlitterqualities", typeof(DuckBroiler.Activities.DuckBroilerLitterQualitySyncChangesController));
        }

        /// <summary>
        /// Has one branch for each duck registration. The branch order differs from the Init order
        /// (water comes before feed here), which has no effect because each branch tests one exact
        /// string.
        /// </summary>
        private int DeleteDuckBroilerResourceData(DatabaseUnitOfWork writableDb, string contextId, string resourceId)
        {
            int result = 0;
            if (resourceId == null)
            { }
            else if (resourceId == "duck/moveins")
            {
                var DuckBroilerMoveInManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveIns.DuckBroilerMoveInManager>();
                result += DuckBroilerMoveInManager.DeleteAll(writableDb);
            }

            else if (resourceId == "duck/moveouts")
            {
                var DuckBroilerMoveOutManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveOuts.DuckBroilerMoveOutManager>();
                result += DuckBroilerMoveOutManager.DeleteAll(writableDb);
            }
            else if (resourceId == "duck/moves")
            {
                var DuckBroilerMoveManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Moves.DuckBroilerMoveManager>();
                result += DuckBroilerMoveManager.DeleteAll(writableDb);
            }
            else if (resourceId == "duck/vaccinations")
            {
                var DuckBroilerVaccinationManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Vaccinations.DuckBroilerVaccinationManager>();
                result += DuckBroilerVaccinationManager.DeleteAll(writableDb);
            }

            else if (resourceId == "duck/treatments")
            {
                var DuckBroilerTreatmentManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Treatments.DuckBroilerTreatmentManager>();
                result += DuckBroilerTreatmentManager.DeleteAll(writableDb);
            }
            else if (resourceId == "duck/houseempties")
            {
                var DuckBroilerHouseEmptyManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.DuckBroiler.Activities.HousesEmpty.DuckBroilerHouseEmptyManager>();
                result += DuckBroilerHouseEmptyManager.DeleteAll(writableDb);
            }
            else if (resourceId == "duck/deadbirds")
            {
                var DuckBroilerDeadBirdManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.DeadBirds.DuckBroilerDeadBirdManager>();
                result += DuckBroilerDeadBirdManager.DeleteAll(writableDb);
            }
            else if (resourceId == "duck/weights")
            {
                var DuckBroilerWeightManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Weights.DuckBroilerWeightManager>();
                result += DuckBroilerWeightManager.DeleteAll(writableDb);
            }

            else if (resourceId == "duck/waterconsumptions")
            {
                var DuckBroilerWaterConsumptionManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions.DuckBroilerWaterConsumptionManager>();
                result += DuckBroilerWaterConsumptionManager.DeleteAll(writableDb);
            }

            else if (resourceId == "duck/feedconsumptions")
            {
                var DuckBroilerFeedConsumptionManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions.DuckBroilerFeedConsumptionManager>();
                result += DuckBroilerFeedConsumptionManager.DeleteAll(writableDb);
            }
            else if (resourceId == "duck/notes")
            {
                var DuckBroilerNoteManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Notes.DuckBroilerNoteManager>();
                result += DuckBroilerNoteManager.DeleteAll(writableDb);
            }
            else if (resourceId == "duck/maintainlitterqualities")
            {
                // The path keeps the maintainlitterqualities wording while the manager is in the
                // LitterQualities namespace; changing the string here without changing the
                // registration would leave that resource returning 0.
                var DuckBroilerLitterQualityManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.DuckBroiler.Activities.LitterQualities.DuckBroilerLitterQualityManager>();
                result += DuckBroilerLitterQualityManager.DeleteAll(writableDb);
            }
            return result;
        }
        /// <summary>
        /// Registers twelve layercommercial/ paths; this is the only group with eggweights and
        /// eggcounts paths.
        /// </summary>
        private void InitLayerCommercialResources()
        {
            base.AddFarmResource("layercommercial/moveins", typeof(LayerCommercial.Activities.LayerCommercialMoveInSyncChangesController));
            base.AddFarmResource("layercommercial/moveouts", typeof(LayerCommercial.Activities.LayerCommercialMoveOutSyncChangesController));
            base.AddFarmResource("layercommercial/vaccinations", typeof(LayerCommercial.Activities.LayerCommercialVaccinationSyncChangesController));
            base.AddFarmResource("layercommercial/treatments", typeof(LayerCommercial.Activities.LayerCommercialTreatmentSyncChangesController));
            base.AddFarmResource("layercommercial/houseempties", typeof(LayerCommercial.Activities.LayerCommercialHouseEmptySyncChangesController));
            base.AddFarmResource("layercommercial/deadbirds", typeof(LayerCommercial.DailyInputs.LayerCommercialDeadBirdSyncChangesController));
            base.AddFarmResource("layercommercial/weights", typeof(LayerCommercial.DailyInputs.LayerCommercialWeightSyncChangesController));
            base.AddFarmResource("layercommercial/eggweights", typeof(LayerCommercial.DailyInputs.LayerCommercialEggWeightSyncChangesController));
            base.AddFarmResource("layercommercial/eggcounts", typeof(LayerCommercial.DailyInputs.LayerCommercialEggCountSyncChangesController));
            base.AddFarmResource("layercommercial/feedconsumptions", typeof(LayerCommercial.DailyInputs.LayerCommercialFeedConsumptionSyncChangesController));
            base.AddFarmResource("layercommercial/waterconsumptions", typeof(LayerCommercial.DailyInputs.LayerCommercialWaterConsumptionSyncChangesController));
            base.AddFarmResource("layercommercial/notes", typeof(LayerCommercial.DailyInputs.LayerCommercialNoteSyncChangesController));
        }
        /// <summary>
        /// Dispatches the twelve layercommercial/ paths by exact match; a matched branch resolves
        /// one manager and returns its DeleteAll value, and anything else returns 0.
        /// </summary>
        private int DeleteLayerCommercialResourceData(DatabaseUnitOfWork writableDb, string contextId, string resourceId)
        {
            int result = 0;
            if (resourceId == null) { }
            else if (resourceId == "layercommercial/moveins")
            {
                var layerCommercialMoveInManagerManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveIns.LayerCommercialMoveInManager>();
                result += layerCommercialMoveInManagerManager.DeleteAll(writableDb);
            }

            else if (resourceId == "layercommercial/moveouts")
            {
                var layerCommercialMoveOutManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveOuts.LayerCommercialMoveOutManager>();
                result += layerCommercialMoveOutManager.DeleteAll(writableDb);
            }

            else if (resourceId == "layercommercial/vaccinations")
            {
                var layerCommercialVaccinationManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Vaccinations.LayerCommercialVaccinationManager>();
                result += layerCommercialVaccinationManager.DeleteAll(writableDb);
            }

            else if (resourceId == "layercommercial/treatments")
            {
                var layerCommercialTreatmentManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Treatments.LayerCommercialTreatmentManager>();
                result += layerCommercialTreatmentManager.DeleteAll(writableDb);
            }

            else if (resourceId == "layercommercial/houseempties")
            {
                var layerCommercialHouseEmptyManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.LayerCommercial.Activities.HousesEmpty.LayerCommercialHouseEmptyManager>();
                result += layerCommercialHouseEmptyManager.DeleteAll(writableDb);
            }

            else if (resourceId == "layercommercial/deadbirds")
            {
                var layerCommercialDeadBirdManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.DeadBirds.LayerCommercialDeadBirdManager>();
                result += layerCommercialDeadBirdManager.DeleteAll(writableDb);
            }

            else if (resourceId == "layercommercial/weights")
            {
                var layerCommercialWeightManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Weights.LayerCommercialWeightManager>();
                result += layerCommercialWeightManager.DeleteAll(writableDb);
            }

            else if (resourceId == "layercommercial/eggweights")
            {
                // The egg weight and egg count managers live under Inputs.Raw like the other daily
                // inputs, apart from the daily aggregate reached through
                // locations/eggcounts/machine_aggregate/daily.
                var layerCommercialEggWeightManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggWeights.LayerCommercialEggWeightManager>();
                result += layerCommercialEggWeightManager.DeleteAll(writableDb);
            }

            else if (resourceId == "layercommercial/eggcounts")
            {
                var layerCommercialEggCountManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.LayerCommercialEggCountManager>();
                result += layerCommercialEggCountManager.DeleteAll(writableDb);
            }

            else if (resourceId == "layercommercial/waterconsumptions")
            {
                var layerCommercialWaterConsumptionManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions.LayerCommercialWaterConsumptionManager>();
                result += layerCommercialWaterConsumptionManager.DeleteAll(writableDb);
            }
            else if (resourceId == "layercommercial/feedconsumptions")
            {
                var layerCommercialFeedConsumptionManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions.LayerCommercialFeedConsumptionManager>();
                result += layerCommercialFeedConsumptionManager.DeleteAll(writableDb);
            }
            else if (resourceId == "layercommercial/notes")
            {
                var layerCommercialNoteManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Notes.LayerCommercialNoteManager>();
                result += layerCommercialNoteManager.DeleteAll(writableDb);
            }


            // Returns 0 for null or for any path outside the twelve layercommercial/ strings.
            return result;
        }
        /// <summary>
        /// The light-input path sits under production/, a prefix no other group uses, so it cannot
        /// collide with the per-species paths.
        /// </summary>
        private void InitLightInputResources()
        {
            base.AddFarmResource("production/lightinputs", typeof(LightInputs.LightInputSyncChangesController));
        }
        /// <summary>
        /// Handles only production/lightinputs; every other id, null included, returns 0.
        /// </summary>
        private int DeleteLightInputResourceData(DatabaseUnitOfWork writableDb, string contextId, string resourceId)
        {
            int result = 0;
            if (resourceId == null)
            { }
            else if (resourceId == "production/lightinputs")
            {
                var lightInputManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.LightInputs.LightInputManager>();
                // Like the other groups, the DeleteAll result is the only value returned, so
                // result is either that value or 0.
                result += lightInputManager.DeleteAll(writableDb);
            }
            return result;
        }

        /// <summary>
        /// Registers eight location paths: two raw paths and six daily machine aggregates. The raw
        /// paths are prefixes of some aggregate paths (locations/humidities versus
        /// locations/humidities/machine_aggregate/daily), which works only because deletion
        /// compares whole strings.
        /// </summary>
        private void InitLocationResources()
        {
            base.AddFarmResource("locations/humidities", typeof(Locations.Inputs.Raw.LocationHumiditySyncChangesController));
            base.AddFarmResource("locations/temperatures", typeof(Locations.Inputs.Raw.LocationTemperatureSyncChangesController));

            base.AddFarmResource("locations/feedconsumptions/machine_aggregate/daily", typeof(Locations.Inputs.Aggregated.Daily.LocationFeedConsumptionMachineAggregatedSyncChangesController));
            base.AddFarmResource("locations/waterconsumptions/machine_aggregate/daily", typeof(Locations.Inputs.Aggregated.Daily.LocationWaterConsumptionMachineAggregatedSyncChangesController));

            base.AddFarmResource("locations/humidities/machine_aggregate/daily", typeof(Locations.Inputs.Aggregated.Daily.LocationHumidityMachineAggregatedSyncChangesController));
            base.AddFarmResource("locations/temperatures/machine_aggregate/daily", typeof(Locations.Inputs.Aggregated.Daily.LocationTemperatureMachineAggregatedSyncChangesController));

            base.AddFarmResource("locations/weights/machine_aggregate/daily", typeof(Locations.Inputs.Aggregated.Daily.LocationWeightMachineAggregatedSyncChangesController));
            base.AddFarmResource("locations/eggcounts/machine_aggregate/daily", typeof(Locations.Inputs.Aggregated.Daily.LocationEggCountMachineAggregatedSyncChangesController));
        }
        /// <summary>
        /// Dispatches the eight location paths by exact equality, so "locations/humidities" reaches
        /// only the raw humidity manager. A prefix test would send the aggregate humidity path into
        /// the raw branch first, because that branch comes earlier.
        /// </summary>
        private int DeleteLocationResourceData(DatabaseUnitOfWork writableDb, string contextId, string resourceId)
        {
            int result = 0;
            if (resourceId == null) { }
            else if (resourceId == "locations/humidities")
            {
                var locationHumidityManager = mContainer.GetInstance<MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities.LocationHumidityManager>();
                result += locationHumidityManager.DeleteAll(writableDb);
            }
            else if (resourceId == "locations/temperatures")
            {
                var locationTemperatureManager = mContainer.GetInstance<MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures.LocationTemperatureManager>();
                result += locationTemperatureManager.DeleteAll(writableDb);
            }
            else if (resourceId == "locations/humidities/machine_aggregate/daily")
            {
                // Aggregate branches resolve the DailyAggrManager types from
                // Inputs.Aggregated.Daily, which are separate from the raw managers in the two
                // branches above.
                var locationHumidityDailyAggrManager = mContainer.GetInstance<MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities.LocationHumidityDailyAggrManager>();
                result += locationHumidityDailyAggrManager.DeleteAll(writableDb);
            }
            else if (resourceId == "locations/temperatures/machine_aggregate/daily")
            {
                var locationTemperatureDailyAggrManager = mContainer.GetInstance<MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures.LocationTemperatureDailyAggrManager>();
                result += locationTemperatureDailyAggrManager.DeleteAll(writableDb);
            }
            else if (resourceId == "locations/waterconsumptions/machine_aggregate/daily")
            {
                var locationWaterConsumptionManagerDaily = mContainer.GetInstance<MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions.LocationWaterConsumptionDailyAggrManager>();
                result += locationWaterConsumptionManagerDaily.DeleteAll(writableDb);
            }
            else if (resourceId == "locations/feedconsumptions/machine_aggregate/daily")
            {
                var locationFeedConsumptionManagerDaily = mContainer.GetInstance<MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions.LocationFeedConsumptionDailyAggrManager>();
                result += locationFeedConsumptionManagerDaily.DeleteAll(writableDb);
            }
            else if (resourceId == "locations/weights/machine_aggregate/daily")
            {
                var locationWeightDailyAggrManager = mContainer.GetInstance<MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights.LocationWeightDailyAggrManager>();
                result += locationWeightDailyAggrManager.DeleteAll(writableDb);
            }
            else if (resourceId == "locations/eggcounts/machine_aggregate/daily")
            {
                var locationEggCountDailyAggrManager = mContainer.GetInstance<MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.EggCounts.LocationEggCountDailyAggrManager>();
                result += locationEggCountDailyAggrManager.DeleteAll(writableDb);
            }

            // Returns 0 for null or any path outside the eight location strings.
            return result;
        }

        /// <summary>
        /// Registers fifteen turkey/ paths, the largest group, including splitgenders,
        /// gritfeedings, campylobacters and maintainlitterqualities alongside the move and
        /// daily-input paths.
        /// </summary>
        private void InitTurkeyBroilerResources()
        {
            base.AddFarmResource("turkey/moveins", typeof(TurkeyBroiler.Activities.TurkeyBroilerMoveInSyncChangesController));
            base.AddFarmResource("turkey/moveouts", typeof(TurkeyBroiler.Activities.TurkeyBroilerMoveOutSyncChangesController));
            base.AddFarmResource("turkey/moves", typeof(TurkeyBroiler.Activities.TurkeyBroilerMoveSyncChangesController));
            base.AddFarmResource("turkey/splitgenders", typeof(TurkeyBroiler.Activities.TurkeyBroilerSplitGenderSyncChangesController));
            base.AddFarmResource("turkey/vaccinations", typeof(TurkeyBroiler.Activities.TurkeyBroilerVaccinationSyncChangesController));
            base.AddFarmResource("turkey/treatments", typeof(TurkeyBroiler.Activities.TurkeyBroilerTreatmentSyncChangesController));
            base.AddFarmResource("turkey/gritfeedings", typeof(TurkeyBroiler.Activities.TurkeyBroilerGritFeedingSyncChangesController));
            base.AddFarmResource("turkey/campylobacters", typeof(TurkeyBroiler.Activities.TurkeyBroilerCampylobacterSyncChangesController));
            base.AddFarmResource("turkey/maintainlitterqualities", typeof(TurkeyBroiler.Activities.TurkeyBroilerLitterQualitySyncChangesController));
            base.AddFarmResource("turkey/houseempties", typeof(TurkeyBroiler.Activities.TurkeyBroilerHouseEmptySyncChangesController));
            base.AddFarmResource("turkey/deadbirds", typeof(TurkeyBroiler.DailyInputs.TurkeyBroilerDeadBirdSyncChangesController));
            base.AddFarmResource("turkey/weights", typeof(TurkeyBroiler.DailyInputs.TurkeyBroilerWeightSyncChangesController));
            base.AddFarmResource("turkey/feedconsumptions", typeof(TurkeyBroiler.DailyInputs.TurkeyBroilerFeedConsumptionSyncChangesController));
            base.AddFarmResource("turkey/waterconsumptions", typeof(TurkeyBroiler.DailyInputs.TurkeyBroilerWaterConsumptionSyncChangesController));
            base.AddFarmResource("turkey/notes", typeof(TurkeyBroiler.DailyInputs.TurkeyBroilerNoteSyncChangesController));
        }

        /// <summary>
        /// Dispatches the fifteen turkey/ paths by exact match. The daily-input branches come in a
        /// different order from their registration (feed, dead birds, water, weights, notes), which
        /// has no effect because each id matches one string. Example: "turkey/splitgenders" fails
        /// the null check and three comparisons, then resolves TurkeyBroilerSplitGenderManager.
        /// </summary>
        private int DeleteTurkeyBroilerResourceData(DatabaseUnitOfWork writableDb, string contextId, string resourceId)
        {
            int result = 0;
            if (resourceId == null) { }
            else if (resourceId == "turkey/moveins")
            {
                var turkeyBroilerMoveInManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveIns.TurkeyBroilerMoveInManager>();
                result += turkeyBroilerMoveInManager.DeleteAll(writableDb);
            }

            else if (resourceId == "turkey/moveouts")
            {
                var turkeyBroilerMoveOutManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveOuts.TurkeyBroilerMoveOutManager>();
                result += turkeyBroilerMoveOutManager.DeleteAll(writableDb);
            }
            else if (resourceId == "turkey/moves")
            {
                var turkeyBroilerMoveManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Moves.TurkeyBroilerMoveManager>();
                result += turkeyBroilerMoveManager.DeleteAll(writableDb);
            }
            else if (resourceId == "turkey/splitgenders")
            {
                var turkeyBroilerSplitGenderManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders.TurkeyBroilerSplitGenderManager>();
                result += turkeyBroilerSplitGenderManager.DeleteAll(writableDb);
            }
            else if (resourceId == "turkey/vaccinations")
            {
                var turkeyBroilerVaccinationManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Vaccinations.TurkeyBroilerVaccinationManager>();
                result += turkeyBroilerVaccinationManager.DeleteAll(writableDb);
            }

            else if (resourceId == "turkey/treatments")
            {
                var turkeyBroilerTreatmentManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Treatments.TurkeyBroilerTreatmentManager>();
                result += turkeyBroilerTreatmentManager.DeleteAll(writableDb);
            }
            else if (resourceId == "turkey/gritfeedings")
            {
                var turkeyBroilerGritFeedingManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.GritFeedings.TurkeyBroilerGritFeedingManager>();
                result += turkeyBroilerGritFeedingManager.DeleteAll(writableDb);
            }
            else if (resourceId == "turkey/campylobacters")
            {
                var turkeyBroilerCampylobacterManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Campylobacters.TurkeyBroilerCampylobacterManager>();
                result += turkeyBroilerCampylobacterManager.DeleteAll(writableDb);
            }
            else if (resourceId == "turkey/maintainlitterqualities")
            {
                // turkey/maintainlitterqualities resolves the LitterQualities manager; the same
                // string is paired with the LitterQuality controller in
                // InitTurkeyBroilerResources.
                var turkeyBroilerLitterQualityManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.LitterQualities.TurkeyBroilerLitterQualityManager>();
                result += turkeyBroilerLitterQualityManager.DeleteAll(writableDb);
            }
            else if (resourceId == "turkey/houseempties")
            {
                var turkeyBroilerHouseEmptyManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty.TurkeyBroilerHouseEmptyManager>();
                result += turkeyBroilerHouseEmptyManager.DeleteAll(writableDb);
            }
            else if (resourceId == "turkey/feedconsumptions")
            {
                var turkeyBroilerFeedConsumptionManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions.TurkeyBroilerFeedConsumptionManager>();
                result += turkeyBroilerFeedConsumptionManager.DeleteAll(writableDb);
            }
            else if (resourceId == "turkey/deadbirds")
            {
                var turkeyBroilerDeadBirdManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds.TurkeyBroilerDeadBirdManager>();
                result += turkeyBroilerDeadBirdManager.DeleteAll(writableDb);
            }
            else if (resourceId == "turkey/waterconsumptions")
            {
                var turkeyBroilerWaterConsumptionManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions.TurkeyBroilerWaterConsumptionManager>();
                result += turkeyBroilerWaterConsumptionManager.DeleteAll(writableDb);
            }
            else if (resourceId == "turkey/weights")
            {
                var turkeyBroilerWeightManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights.TurkeyBroilerWeightManager>();
                result += turkeyBroilerWeightManager.DeleteAll(writableDb);
            }
            else if (resourceId == "turkey/notes")
            {
                var turkeyBroilerNoteManager = mContainer.GetInstance<MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Notes.TurkeyBroilerNoteManager>();
                result += turkeyBroilerNoteManager.DeleteAll(writableDb);
            }
            // Returns 0 for null or any non-turkey path, which lets DeleteResourceData call this
            // method without checking the id first.
            return result;
        }
    }
}
