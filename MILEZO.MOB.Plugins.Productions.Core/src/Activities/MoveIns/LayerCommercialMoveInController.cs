/*
 * Builds the add-screen data for a new commercial layer move-in. It differs from the broiler
 * controllers in a much longer 700-day default span and in presetting Gender. The base InitModel
 * fills the remaining defaults, and the model is wrapped in ModelData with filtered properties on
 * the task scheduler.
 */
using MILEZO.MOB.Data.CurveProfiles.LightValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.LightInputs;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.MoveIns {
    public class LayerCommercialMoveInController : BaseMoveInController<LayerCommercialMoveIn, LayerCommercialMoveInManager> {
        public LayerCommercialMoveInController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, LayerCommercialMoveInManager manager,
               FarmTimeZoneHelper farmTimeZoneHelper, LocationManager locationManager, ApplicationSettings appSettings,
               CurveLightValueManager curveLightValueManager, LightInputManager lightInputManager)
            : base(schedulerProvider, dbService, manager, farmTimeZoneHelper, locationManager, appSettings, curveLightValueManager, lightInputManager) {
        }

        public override Task<MilezoEventArgs<ModelData<LayerCommercialMoveIn>>> GetAddData(string locationId) {

            var task = PerformTask<MilezoEventArgs<ModelData<LayerCommercialMoveIn>>>("LayerCommercialMoveInController.GetData", (ct) => {
                using (var readableDb = mDbService.CreateReadable()) {
                    //Load new LayerCommercialMoveIn
                    var data = new LayerCommercialMoveIn();
                    // Named arguments: 700 days puts the target move-out 700 days after the
                    // farm-local start of today and sets Plan Batch Days to 700.
                    InitModel(readableDb, data, locationId, defaultMoveOutDays: 700, prodType: MILEZO.Shared.Core.Enums.ProductionType.LayerCommercial,
                        newName: ProductionsStrings.MoveIn_LayerCommercialNewBatchName);
                    // Gender is set after InitModel, which leaves it untouched, and before the
                    // properties are built from the model.
                    data.Gender = 2;

                    var modelData = new ModelData<LayerCommercialMoveIn>() { Model = data };
                    // Read-only flags come from the base filter, so IsEditMode and write
                    // permission decide which fields the add screen can change.
                    modelData.Properties = GetPropertiesWithData(data);

                    return PackageTaskResult<ModelData<LayerCommercialMoveIn>>(modelData);
                }
            }, null, TaskCreationOptions.DenyChildAttach);
            return task;


        }
    }
}
