/*
 * Reuses the shared move flow for turkey broilers and replaces only the property-change handler.
 * The base GetAddData and GetEditData fill BirdCount with the flock's male and female counts. When
 * the user picks a gender, the handler reads the matching count, writes it into the model and
 * returns the field id for the view to redraw.
 */
using System.Collections.Generic;

using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;

using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;

using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Moves;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty;

using MILEZO.MOB.Data.Productions.Common.Activities.Moves.Properties;

using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;

using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.Plugins.Productions.Core.Errors;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.Moves
{
    /// <summary>
    /// Turkey moves add gender-based prefilling of the animal count.
    /// </summary>
    public class TurkeyBroilerMoveController : BaseMoveController<TurkeyBroilerMove, TurkeyBroilerMoveManager, TurkeyBroilerHouseEmpty, TurkeyBroilerHouseEmptyManager, TurkeyBroilerMoveIn, TurkeyBroilerMoveInManager>
    {
        public TurkeyBroilerMoveController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            TurkeyBroilerMoveManager manager, TurkeyBroilerHouseEmptyManager houseEmptyManager,
            FarmTimeZoneHelper farmTimeZoneHelper, LocationManager locationManager,
            TurkeyBroilerMoveInManager moveInManager, AnimalCatcherManager animalCatcherManager,
            ProductionsHelper productionHelper) : base(schedulerProvider, dbService, manager, houseEmptyManager, farmTimeZoneHelper,
                locationManager, moveInManager, animalCatcherManager, productionHelper)
        {
        }

        /// <summary>
        /// Replaces the base handler rather than calling it, so marking the changed field dirty is
        /// repeated here.
        /// </summary>
        public override List<string> HandleOnPropertyChanged(string propertyMetaId, MoveData<TurkeyBroilerMove> data)
        {
            List<string> updatingProps = new List<string>();
            data.ModelData.SetDirty(propertyMetaId);

            // Choosing a gender fills the number of animals with the current count for that
            // gender. Gender 1 takes the male count; any other value takes the female count.
            if (propertyMetaId == GenderProperty.METADATA_ID)
            {
                if (data.ModelData.Model.Gender == 1)
                {
                    // A zero count leaves the entered number untouched, and the field is not
                    // refreshed.
                    if (data.BirdCount.Male > 0)
                    {
                        // For example, gender 1 with 120 males sets NumberOfAnimals to 120.
                        data.ModelData.Model.NumberOfAnimals = data.BirdCount.Male;
                        // Only the gender field is marked dirty; the prefilled count is refreshed
                        // in the view but not flagged.
                        updatingProps.Add(NumberOfAnimalsProperty.METADATA_ID);
                    }
                }
                else
                {
                    // For example, gender 2 with a female count of 0 keeps the entered number and
                    // returns an empty list.
                    if (data.BirdCount.Female > 0)
                    {
                        data.ModelData.Model.NumberOfAnimals = data.BirdCount.Female;
                        updatingProps.Add(NumberOfAnimalsProperty.METADATA_ID);
                    }
                }
            }

            // The list holds at most one id, and it is empty for any change other than gender.
            return updatingProps;
        }
    }
}
