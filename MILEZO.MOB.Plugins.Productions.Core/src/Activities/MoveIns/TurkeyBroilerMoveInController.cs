/*
 * Turkey-broiler move-in controller. It passes its dependencies to BaseMoveInController and
 * replaces only the add-data loader, which builds a new turkey move-in for a location and returns
 * it with its property list.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.CurveProfiles.LightValues;
using MILEZO.MOB.Data.Productions.LightInputs;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.Shared.Core.Enums;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.MoveIns
{
    public class TurkeyBroilerMoveInController : BaseMoveInController<TurkeyBroilerMoveIn, TurkeyBroilerMoveInManager>
    {
        public TurkeyBroilerMoveInController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            TurkeyBroilerMoveInManager manager, FarmTimeZoneHelper farmTimeZoneHelper, LocationManager locationManager,
            ApplicationSettings appSettings, CurveLightValueManager curveLightValueManager, LightInputManager lightInputManager) : base(
            schedulerProvider, dbService, manager, farmTimeZoneHelper, locationManager, appSettings, curveLightValueManager, lightInputManager)
        {
        }

        /// <summary>
        /// Opens a readable unit of work for InitModel. InitModel receives the new move-in, the
        /// location id, the fixed value 168, ProductionType.Turkey and a localized default flock
        /// name. The unit of work is disposed once the result is packaged.
        /// </summary>
        public override Task<MilezoEventArgs<ModelData<TurkeyBroilerMoveIn>>> GetAddData(string locationId)
        {
            return PerformTask("TurkeyBroilerMoveInController.GetData", (ct) =>
            {
                using (var unitOfWork = mDbService.CreateReadable())
                {
                    var moveIn = new TurkeyBroilerMoveIn();
                    InitModel(unitOfWork, moveIn, locationId, 168, ProductionType.Turkey,
                        ProductionsStrings.MoveIn_TurkeyBroilerNewFlockName);
                    // Properties are built after InitModel has filled the model, so they reflect
                    // its values. No minimum date argument is passed.
                    var moveInMData = new ModelData<TurkeyBroilerMoveIn>()
                    {
                        Model = moveIn,
                        Properties = GetPropertiesWithData(moveIn)
                    };

                    return PackageTaskResult(moveInMData);
                }
            });
        }
    }
}
