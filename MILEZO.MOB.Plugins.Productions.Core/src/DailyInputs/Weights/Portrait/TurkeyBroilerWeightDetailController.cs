/*
 * Handles turkey broiler weight entries, where each record has a gender and the daily goal depends
 * on that gender. InitModel picks the record's starting gender. InitDataDailyGoals builds a table
 * of goals per gender from the profile's feed curves, then selects the entry that matches the
 * model. HandleOnPropertyChanged reuses that table when the gender changes, and
 * HandleGenderRecordList turns the gender into a list icon name.
 */
using System;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Enums;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Portrait
{
    public class TurkeyBroilerWeightDetailController : BaseWeightDetailController<TurkeyBroilerWeight, TurkeyBroilerWeightManager>
    {
        public TurkeyBroilerWeightDetailController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, 
            TurkeyBroilerWeightManager manager, CurveFeedManager curveFeedManager, CurveFeedValueManager curveFeedValueManager, 
            LocationWeightDailyAggrManager aggregateManager, ProductionsHelper productionHelper, 
            ApplicationSettings appSettings, FarmTimeZoneHelper timeZoneHelper) : 
            base(schedulerProvider, dbService, manager, curveFeedManager, curveFeedValueManager, aggregateManager, 
                productionHelper, appSettings, timeZoneHelper)
        {
            
        }

        protected override TurkeyBroilerWeight InitModel(ProductionData prodData, int batchDay)
        {
            // Starts from the production's root gender, then switches to Female if the helper
            // reports the flock as split by the end of this batch day. For example, an AsHatched
            // production that is split by then gets Female.
            var data = base.InitModel(prodData, batchDay);
            data.Gender = (int) prodData.RootGender;
            var batchDayEndTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);
            if (mProductionHelper.IsSplitted(prodData, batchDayEndTick))
            {
                data.Gender = (int)Gender.Female;
            }

            return data;
        }

        protected override void InitDataDailyGoals(DatabaseUnitOfWork readableDb, WeightData<TurkeyBroilerWeight> data, ProductionData prodData, int batchDay)
        {
            // Curves are read for every gender, using a null filter, and values for all of the
            // profile's curves at this one day; each gender is then matched in memory.
            var feedCurves = mCurveFeedManager.GetDataByProfileQuery(readableDb, prodData.CurveProfileId, null).ToList();
            var feedCurveValues = mCurveFeedValueManager.GetDataByProfileAndDayRange(readableDb, prodData.CurveProfileId, batchDay, batchDay);
            // A gender that has no curve, or no value for the day, gets no entry in
            // AimForTodayByGender.
            foreach (Gender gender in Enum.GetValues(typeof(Gender)))
            {
                var feedCurve = feedCurves.FirstOrDefault(i => i.Gender == (int)gender);
                if (feedCurve != null)
                {
                    var feedCurveValue = feedCurveValues.FirstOrDefault(i => i.FeedCurveId == feedCurve.Id);
                    if (feedCurveValue != null)
                    {
                        data.AimForTodayByGender.Add((int)gender, feedCurveValue.WeightPerAnimal * (1 + prodData.ReferenceFactor));
                    }
                }
            }

            // If the model's gender has no entry, FirstOrDefault yields a default pair, and
            // AimForToday takes the default of its value type. The weight is filled in only when
            // it is empty.
            data.AimForToday = data.AimForTodayByGender.FirstOrDefault(x => x.Key == data.ModelData.Model.Gender).Value;
            if (!data.ModelData.Model.WeightPerAnimal.HasValue)
            {
                data.ModelData.Model.WeightPerAnimal = data.AimForToday;
            }

        }

        protected override void HandleGenderRecordList(DailyInputRecordData data, TurkeyBroilerWeight obj)
        {
            // Each known gender maps to an icon name with the same spelling; any other value
            // clears the icon.
            switch (obj.Gender)
            {
                case (int)Gender.AsHatched:
                    data.LeftIcon = "AsHatched";
                    break;
                case (int)Gender.Male:
                    data.LeftIcon = "Male";
                    break;
                case (int)Gender.Female:
                    data.LeftIcon = "Female";
                    break;
                default:
                    data.LeftIcon = null;
                    break;
            }
        }

        public override List<string> HandleOnPropertyChanged(string propertyMetaId, WeightData<TurkeyBroilerWeight> data)
        {
            // Marks the changed property dirty on the model, then extends the base list with the
            // property ids that must be refreshed.
            var propertyList = base.HandleOnPropertyChanged(propertyMetaId, data);
            data.ModelData.SetDirty(propertyMetaId);

            if (propertyMetaId == MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights.Properties.WeightProperty.METADATA_ID)
            {
                // Offset is weight minus aim, so a new weight changes it.
                propertyList.Add(Weights.Properties.OffsetProperty.METADATA_ID);
            }

            else if (propertyMetaId == MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights.Properties.GenderProperty.METADATA_ID)
            {
                // A gender change swaps in that gender's goal from the table and always overwrites
                // the weight with it, even a typed one. Aim, offset and weight are then listed for
                // refresh.
                data.AimForToday = data.AimForTodayByGender.FirstOrDefault(x => x.Key == data.ModelData.Model.Gender).Value;
                data.ModelData.Model.WeightPerAnimal = data.AimForToday;
                propertyList.Add(Weights.Properties.AimForTodayProperty.METADATA_ID);
                propertyList.Add(Weights.Properties.OffsetProperty.METADATA_ID);
                propertyList.Add(MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights.Properties.WeightProperty.METADATA_ID);
            }

            return propertyList;
        }
    }
}
