/*
 * Prepares add and edit data for turkey broiler gender splits at locations whose production is
 * occupied. The total birds alive comes from the production bird count at the split's date. Both
 * paths bound the activity date to one tick after the production's root activity, and
 * UpdatePropertiesData applies that same bound to a given list. HandleOnPropertyChanged ties the
 * male and female count fields together so a change to either asks the form to refresh the other.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;

using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;

using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders.Properties;

using MILEZO.MOB.Plugins.Productions.Core.Errors;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.SplitGenders
{
    public class TurkeyBroilerSplitGenderController : BaseSplitGenderController<TurkeyBroilerSplitGender, TurkeyBroilerSplitGenderManager>
    {
        public TurkeyBroilerSplitGenderController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, TurkeyBroilerSplitGenderManager splitGenderManager, ProductionsHelper productionHelper)
            : base(schedulerProvider, dbService, splitGenderManager, productionHelper)
        {

        }

        /// <summary>
        /// The production state is checked at the current UTC time before a new split is built. A
        /// non-occupied location returns an error result.
        /// </summary>
        public override Task<MilezoEventArgs<SplitGenderData<TurkeyBroilerSplitGender>>> GetAddData(string locationId)
        {
            return PerformTask("TurkeyBroilerSplitGenderController.GetAddData", (ct) =>
            {
                using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
                {
                    ProductionData prodData = mProductionHelper.GetLocationProductionData(readableDb, locationId, DateTime.UtcNow.Ticks);

                    if (prodData.State != ProductionState.Occupied)
                    {
                        MobErrorInfo error = mErrorHelper.GetMobErrorInfo(ProductionsErrorCode.InvalidProductionStateError, MobErrorType.Error);
                        return PackageTaskError<SplitGenderData<TurkeyBroilerSplitGender>>(error);
                    }

                    long currentTick = DateTime.UtcNow.Ticks;

                    // TotalAnimalAlive is prefilled with the total bird count at the new split's
                    // tick, so the form starts from the current flock size.
                    ProductionBirdCountData birdCount = mProductionHelper.GetBirdsCount(readableDb, prodData, currentTick);

                    TurkeyBroilerSplitGender splitGender = new TurkeyBroilerSplitGender()
                    {
                        LocationId = locationId,
                        ActivityTick = currentTick,
                        TotalAnimalAlive = birdCount.Total,
                    };

                    SplitGenderData<TurkeyBroilerSplitGender> data = new SplitGenderData<TurkeyBroilerSplitGender>()
                    {
                        MinDateTick = prodData.RootActivityTick + 1,
                        ModelData = new ModelData<TurkeyBroilerSplitGender>()
                        {
                            Model = splitGender,
                            Properties = GetPropertiesWithData(splitGender, prodData.RootActivityTick + 1)
                        },
                    };

                    return PackageTaskResult(data);
                }

            }, null, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Works on the stored split. ActivityTick.Value throws if it is null, and a non-occupied
        /// production at that tick returns an error result.
        /// </summary>
        public override Task<MilezoEventArgs<SplitGenderData<TurkeyBroilerSplitGender>>> GetEditData(string splitGenderId)
        {
            return PerformTask("TurkeyBroilerSplitGenderController.GetEditData", (ct) =>
            {
                using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
                {
                    TurkeyBroilerSplitGender data = mManager.GetData(readableDb, splitGenderId);

                    if (data == null)
                        return PackageTaskNullObjError<SplitGenderData<TurkeyBroilerSplitGender>>();

                    ProductionData prodData = mProductionHelper.GetLocationProductionData(readableDb, data.LocationId, data.ActivityTick.Value);

                    if (prodData.State != ProductionState.Occupied)
                    {
                        MobErrorInfo error = mErrorHelper.GetMobErrorInfo(ProductionsErrorCode.InvalidProductionStateError, MobErrorType.Error);
                        return PackageTaskError<SplitGenderData<TurkeyBroilerSplitGender>>(error);
                    }

                    ProductionBirdCountData birdCount = mProductionHelper.GetBirdsCount(readableDb, prodData, data.ActivityTick.Value);
                    // The stored total is replaced in memory by the count at the split's own date;
                    // nothing is written here.
                    data.TotalAnimalAlive = birdCount.Total;

                    SplitGenderData<TurkeyBroilerSplitGender> splitGenderData = new SplitGenderData<TurkeyBroilerSplitGender>()
                    {
                        MinDateTick = prodData.RootActivityTick + 1,
                        ModelData = new ModelData<TurkeyBroilerSplitGender>()
                        {
                            Model = data,
                            Properties = GetPropertiesWithData(data, prodData.RootActivityTick + 1)
                        }
                    };

                    return PackageTaskResult(splitGenderData);
                }

            }, null, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Sets the minimum date on the activity-tick property when the list has one. A property
        /// with that id that is not a date-time property makes the cast throw.
        /// </summary>
        public override List<IObjProperty> UpdatePropertiesData(List<IObjProperty> props, TurkeyBroilerSplitGender obj, long minDateTick)
        {
            IObjProperty activityTickProperty = props.FirstOrDefault(p => p.Metadata.Id == ActivityTickProperty.METADATA_ID);

            if (activityTickProperty != null)
                ((ITypeDateTimeObjProperty)activityTickProperty).Min = minDateTick;

            return props;
        }

        /// <summary>
        /// The changed property is always marked dirty, and the returned ids tell the form which
        /// other fields to refresh.
        /// </summary>
        public override List<string> HandleOnPropertyChanged(string propertyMetaId, ModelData<TurkeyBroilerSplitGender> data)
        {
            List<string> updatingProps = new List<string>();

            data.SetDirty(propertyMetaId);

            // A female count change only asks for the male field to be refreshed; it does not mark
            // the male field dirty.
            if (propertyMetaId == NumberOfFemaleProperty.METADATA_ID)
            {
                updatingProps.Add(NumberOfMaleProperty.METADATA_ID);
            }
            // A male count change both refreshes the female field and marks it dirty.
            if (propertyMetaId == NumberOfMaleProperty.METADATA_ID)
            {
                updatingProps.Add(NumberOfFemaleProperty.METADATA_ID);
                data.SetDirty(NumberOfFemaleProperty.METADATA_ID);
            }

            return updatingProps;
        }
    }
}
