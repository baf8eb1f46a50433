/*
 * Builds the add-screen data for a new duck broiler move-in. The base InitModel fills a blank
 * DuckBroilerMoveIn with the duck batch name template, today's farm-local date and a 30-day
 * default span. The result is returned as ModelData with properties from the base filter, computed
 * on the controller's task scheduler.
 */
using MILEZO.MOB.Data.CurveProfiles.LightValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.LightInputs;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.MoveIns {
    public class DuckBroilerMoveInController : BaseMoveInController<DuckBroilerMoveIn, DuckBroilerMoveInManager> {

        public DuckBroilerMoveInController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, DuckBroilerMoveInManager manager,
               FarmTimeZoneHelper farmTimeZoneHelper, LocationManager locationManager, ApplicationSettings appSettings,
               CurveLightValueManager curveLightValueManager, LightInputManager lightInputManager)
            :base(schedulerProvider, dbService, manager, farmTimeZoneHelper, locationManager, appSettings, curveLightValueManager, lightInputManager) {
        }


        public override Task<MilezoEventArgs<ModelData<DuckBroilerMoveIn>>> GetAddData(string locationId) {

            var task = PerformTask<MilezoEventArgs<ModelData<DuckBroilerMoveIn>>>("DuckBroilerMoveInController.GetData", (ct) => {
                using (var readableDb = mDbService.CreateReadable()) {
                    //Load new DuckBroilerMoveIn
                    var data = new DuckBroilerMoveIn();
                    // With 30 days the target move-out falls 30 days after the farm-local start of
                    // today, and Plan Batch Days is also 30, keeping the two fields consistent.
                    InitModel(readableDb, data, locationId, 30, MILEZO.Shared.Core.Enums.ProductionType.Ducks, ProductionsStrings.MoveIn_DuckBroilerNewBatchName);
                    var modelData = new ModelData<DuckBroilerMoveIn>() { Model = data };
                    // Built after InitModel so the properties start from the default values;
                    // read-only flags depend on IsEditMode and write permission.
                    modelData.Properties = GetPropertiesWithData(data);

                    return PackageTaskResult<ModelData<DuckBroilerMoveIn>>(modelData);
                }
            }, null, TaskCreationOptions.DenyChildAttach);
            return task;
        }

        

    }
}
