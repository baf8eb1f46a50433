/*
 * Produces the add-screen data for a new chicken broiler move-in on the controller's task
 * scheduler. A blank ChickenBroilerMoveIn is filled by the base InitModel with the chicken batch
 * name template and a 30-day default. It is then wrapped in ModelData and given its properties
 * through the base filter.
 */
using MILEZO.MOB.Data.CurveProfiles.LightValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.LightInputs;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.MoveIns {
    public class ChickenBroilerMoveInController : BaseMoveInController<ChickenBroilerMoveIn, ChickenBroilerMoveInManager> {

        public ChickenBroilerMoveInController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, ChickenBroilerMoveInManager manager,
               FarmTimeZoneHelper farmTimeZoneHelper, LocationManager locationManager, ApplicationSettings appSettings,
               CurveLightValueManager curveLightValueManager, LightInputManager lightInputManager)
            : base(schedulerProvider, dbService, manager, farmTimeZoneHelper, locationManager, appSettings, curveLightValueManager, lightInputManager) {
        }

        public override Task<MilezoEventArgs<ModelData<ChickenBroilerMoveIn>>> GetAddData(string locationId) {

            var task = PerformTask<MilezoEventArgs<ModelData<ChickenBroilerMoveIn>>>("DuckBroilerMoveInController.GetData", (ct) => {
               using (var readableDb = mDbService.CreateReadable()) {
                    //Load new ChickenBroilerMoveIn
                    var data = new ChickenBroilerMoveIn();
                    // 30 puts the target move-out 30 days after the farm-local start of today and
                    // sets Plan Batch Days to 30; the readable unit of work is passed through to
                    // InitModel.
                    InitModel(readableDb, data, locationId, 30, MILEZO.Shared.Core.Enums.ProductionType.ChickenBroiler, ProductionsStrings.MoveIn_ChickenBroilerNewBatchName);

                    var modelData = new ModelData<ChickenBroilerMoveIn>() { Model = data };
                    // Properties are built after InitModel so they come from the filled model, and
                    // their read-only flags follow IsEditMode.
                    modelData.Properties = GetPropertiesWithData(data);

                   return PackageTaskResult<ModelData<ChickenBroilerMoveIn>>(modelData);
               }
            }, null, TaskCreationOptions.DenyChildAttach);
            return task;
        }
    }
}
