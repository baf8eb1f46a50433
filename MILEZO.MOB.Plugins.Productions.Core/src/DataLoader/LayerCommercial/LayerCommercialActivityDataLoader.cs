/*
 * Loads and clears the commercial-layer activity data (move-ins, move-outs, treatments,
 * vaccinations and emptied houses) through five injected API managers. The constructor stores each
 * manager and sets its IsDataLoadingState flag to true before any load can run. Load passes every
 * manager to the base AddLoadTask, together with the caller's results dictionary and cancellation
 * source, but only when a farm is selected. Unload calls DeleteAll for the same five entity types
 * on both the Db and the MergedDb connections.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Treatments;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Vaccinations;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;

namespace MILEZO.MOB.Plugins.Productions.Core.DataLoader.LayerCommercial
{
    /// <summary>
    /// Derives from BaseDataLoader, which supplies the mAppSettings field and the AddLoadTask
    /// helper used below; the ApplicationSettings given to the constructor is passed on to the
    /// base.
    /// </summary>
    public class LayerCommercialActivityDataLoader : BaseDataLoader
    {
        private readonly LayerCommercialMoveInApiManager mMoveInApiManager;
        private readonly LayerCommercialMoveOutApiManager mMoveOutApiManager;
        private readonly LayerCommercialTreatmentApiManager mTreatmentApiManager;
        private readonly LayerCommercialVaccinationApiManager mVaccinationApiManager;
        private readonly LayerCommercialHouseEmptyApiManager mHouseEmptyApiManager;

        public LayerCommercialActivityDataLoader(LayerCommercialMoveInApiManager moveInApiManager, LayerCommercialMoveOutApiManager moveOutApiManager, LayerCommercialTreatmentApiManager treatmentApiManager, LayerCommercialVaccinationApiManager vaccinationApiManager, LayerCommercialHouseEmptyApiManager houseEmptyApiManager, ApplicationSettings appSettings) : base(appSettings)
        {
            mMoveInApiManager = moveInApiManager;
            mMoveOutApiManager = moveOutApiManager;
            mTreatmentApiManager = treatmentApiManager;
            mVaccinationApiManager = vaccinationApiManager;
            mHouseEmptyApiManager = houseEmptyApiManager;

            // Every manager is switched into its data-loading state during construction, so the
            // flag is already true before Load is first called.
            mMoveInApiManager.IsDataLoadingState = true;
            mMoveOutApiManager.IsDataLoadingState = true;
            mTreatmentApiManager.IsDataLoadingState = true;
            mVaccinationApiManager.IsDataLoadingState = true;
            mHouseEmptyApiManager.IsDataLoadingState = true;
        }

        /// <summary>
        /// Builds the task map synchronously and wraps it in an already-completed Task, so awaiting
        /// the return value yields the map and does not wait for the loads in it.
        /// </summary>
        public override Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, CancellationTokenSource cts)
        {
            var allTasks = new Dictionary<string, Task>();

            // SelectedFarm must parse as a Guid other than Guid.Empty. A null or malformed string,
            // or Guid.Empty, returns the empty map, and none of the managers is handed to
            // AddLoadTask.
            if (!(System.Guid.TryParse(mAppSettings.SelectedFarm, out System.Guid selectedFarm) && selectedFarm != System.Guid.Empty)) return Task.FromResult(allTasks);

            // All five managers receive the same results dictionary and the same cts.
            AddLoadTask(allTasks, mMoveInApiManager, results, cts);
            AddLoadTask(allTasks, mMoveOutApiManager, results, cts);
            AddLoadTask(allTasks, mTreatmentApiManager, results, cts);
            AddLoadTask(allTasks, mVaccinationApiManager, results, cts);
            AddLoadTask(allTasks, mHouseEmptyApiManager, results, cts);

            return Task.FromResult(allTasks);
        }

        /// <summary>
        /// Load and Unload list the same five types. A new activity type has to be added to Load
        /// and to both DeleteAll blocks here.
        /// </summary>
        public override void Unload(DatabaseUnitOfWork writableDb)
        {
            writableDb.Db.Connection.DeleteAll<LayerCommercialMoveIn>();
            writableDb.Db.Connection.DeleteAll<LayerCommercialMoveOut>();
            writableDb.Db.Connection.DeleteAll<LayerCommercialTreatment>();
            writableDb.Db.Connection.DeleteAll<LayerCommercialVaccination>();
            writableDb.Db.Connection.DeleteAll<LayerCommercialHouseEmpty>();

            // The deletions for the MergedDb connection repeat the Db deletions type for type.
            writableDb.MergedDb.Connection.DeleteAll<LayerCommercialMoveIn>();
            writableDb.MergedDb.Connection.DeleteAll<LayerCommercialMoveOut>();
            writableDb.MergedDb.Connection.DeleteAll<LayerCommercialTreatment>();
            writableDb.MergedDb.Connection.DeleteAll<LayerCommercialVaccination>();
            writableDb.MergedDb.Connection.DeleteAll<LayerCommercialHouseEmpty>();
        }
    }
}
