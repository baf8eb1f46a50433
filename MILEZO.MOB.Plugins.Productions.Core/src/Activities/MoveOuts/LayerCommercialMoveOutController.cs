/*
 * Specializes the move-out controller for commercial layers: the number of animals always equals
 * the total bird count and cannot be edited, while adding, editing, creating and the date limit
 * all come unchanged from BaseMoveOutController.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts.Properties;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveOuts;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System.Collections.Generic;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.MoveOuts
{
    public class LayerCommercialMoveOutController : BaseMoveOutController<LayerCommercialMoveOut, LayerCommercialMoveOutManager, LayerCommercialHouseEmpty, LayerCommercialHouseEmptyManager>
    {
        public LayerCommercialMoveOutController(ITaskSchedulerProvider schedulerProvider,
                                                IDatabaseService dbService, 
                                                LayerCommercialMoveOutManager manager,
                                                LayerCommercialHouseEmptyManager houseEmptyManager, 
                                                FarmTimeZoneHelper farmTimeZoneHelper, 
                                                LocationManager locationManager,
                                                AnimalCatcherManager animalCatcherManager,
                                                ProductionsHelper productionHelper
                ) : base(schedulerProvider, dbService, manager, houseEmptyManager, farmTimeZoneHelper, locationManager, animalCatcherManager, productionHelper)
        {

        }

        /// <summary>
        /// Runs for add, edit and restore alike, since the base class builds properties only
        /// through this method.
        /// </summary>
        protected override List<IObjProperty> GetPropertiesWithData(LayerCommercialMoveOut obj, long minMoveOutTick)
        {
            // Copies TotalBird into NumberOfAnimals on the passed model itself, before the base
            // builds properties from it, so the field shows the total.
            obj.NumberOfAnimals = obj.TotalBird;

            var properties = base.GetPropertiesWithData(obj, minMoveOutTick);

            var numberOfAnimalProp = properties.Find(p => p.Metadata.Id == NumberOfAnimalsProperty.METADATA_ID);
            if (numberOfAnimalProp != null)
            {
                // Forced read-only even with write permission; in GetAddData the base may still
                // set this property's minimum to 0 afterwards when no birds are counted.
                numberOfAnimalProp.Metadata.ReadOnly = true;
            }

            return properties;
        }
    }
}
