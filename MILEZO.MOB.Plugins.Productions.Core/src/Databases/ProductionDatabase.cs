/*
 * Prepares the production plugin's record types on two connections of one unit of work: the Db
 * connection and the MergedDb connection. A single static method walks through groups in a fixed
 * order: location and light inputs, then turkey, chicken and duck broilers, commercial layers, and
 * batch reminders. Each record type is passed as the generic argument to InitializeOrUpgrade, with
 * no other arguments. Within every group the Db calls come first and the MergedDb calls for that
 * group follow. No state is kept here; the caller supplies the unit of work, and the method only
 * reads its Db and MergedDb properties.
 */
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.EggCounts;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Campylobacters;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Moves;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Treatments;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Vaccinations;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggWeights;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.LightInputs;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Campylobacters;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.GritFeedings;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Moves;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MOB.Common.DB;
using MILEZO.MOB.Data.BatchReminders;

namespace MILEZO.MOB.Plugins.Productions.Core.Databases
{
    /// <summary>
    /// Static holder with no fields, so there is nothing to construct or reset. Its one method can
    /// be called from any caller that holds a DatabaseUnitOfWork.
    /// </summary>
    public static class ProductionDatabase
    {
        /// <summary>
        /// Makes 114 calls in sequence: 60 on writableDb.Db and 54 on writableDb.MergedDb. The gap
        /// of six is the location daily aggregates, which are registered on Db only. There is no
        /// try/catch, so an exception from any call stops the method and every later type is left
        /// unprocessed. A null writableDb throws NullReferenceException at the first access of
        /// writableDb.Db, before any type is handled. The method returns nothing, so the caller
        /// gets no report of which types were processed.
        /// </summary>
        public static void InitializeDatabase(DatabaseUnitOfWork writableDb)
        {
            #region Non-Productions
            
            // Location Inputs
            writableDb.Db.Connection.InitializeOrUpgrade<LocationHumidity>();
            writableDb.Db.Connection.InitializeOrUpgrade<LocationTemperature>();
            // The six daily aggregate types from here to the egg count line are registered on Db
            // only and never on MergedDb. With the raw humidity, raw temperature and light input
            // types, that gives nine non-production types on Db against three on MergedDb.
            writableDb.Db.Connection.InitializeOrUpgrade<LocationHumidityDailyAggr>();
            writableDb.Db.Connection.InitializeOrUpgrade<LocationTemperatureDailyAggr>();
            writableDb.Db.Connection.InitializeOrUpgrade<LocationFeedConsumptionDailyAggr>();
            writableDb.Db.Connection.InitializeOrUpgrade<LocationWaterConsumptionDailyAggr>();
            writableDb.Db.Connection.InitializeOrUpgrade<LocationWeightDailyAggr>();
            // LocationEggCountDailyAggr is the location-level daily aggregate for egg counts. The
            // per-batch raw egg counts are a separate type, LayerCommercialEggCount, registered in
            // the layer region.
            writableDb.Db.Connection.InitializeOrUpgrade<LocationEggCountDailyAggr>();
            
            // Light input
            writableDb.Db.Connection.InitializeOrUpgrade<LightInput>();
            
            // Location Inputs
            writableDb.MergedDb.Connection.InitializeOrUpgrade<LocationHumidity>();
            // Only the two raw location types and LightInput are mirrored to MergedDb. A new daily
            // aggregate added above therefore reaches MergedDb only if a matching line is added in
            // this block.
            writableDb.MergedDb.Connection.InitializeOrUpgrade<LocationTemperature>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<LightInput>();
            
            #endregion
            
            #region Turkey Broiler

            // Activities
            writableDb.Db.Connection.InitializeOrUpgrade<TurkeyBroilerMoveIn>();
            // Turkey has the largest activity set of any species here, with ten types. SplitGender
            // and GritFeeding appear only for turkey. Move is shared only with duck, and
            // Campylobacter only with chicken.
            writableDb.Db.Connection.InitializeOrUpgrade<TurkeyBroilerMove>();
            writableDb.Db.Connection.InitializeOrUpgrade<TurkeyBroilerMoveOut>();
            writableDb.Db.Connection.InitializeOrUpgrade<TurkeyBroilerSplitGender>();
            writableDb.Db.Connection.InitializeOrUpgrade<TurkeyBroilerVaccination>();
            writableDb.Db.Connection.InitializeOrUpgrade<TurkeyBroilerTreatment>();
            writableDb.Db.Connection.InitializeOrUpgrade<TurkeyBroilerGritFeeding>();
            writableDb.Db.Connection.InitializeOrUpgrade<TurkeyBroilerCampylobacter>();
            writableDb.Db.Connection.InitializeOrUpgrade<TurkeyBroilerLitterQuality>();
            writableDb.Db.Connection.InitializeOrUpgrade<TurkeyBroilerHouseEmpty>();
            
            // Inputs
            writableDb.Db.Connection.InitializeOrUpgrade<TurkeyBroilerDeadBird>();
            // The five turkey input types (dead birds, weight, water, feed and notes) are the same
            // five input kinds used by chicken. Duck and layer add types of their own to this set.
            writableDb.Db.Connection.InitializeOrUpgrade<TurkeyBroilerWeight>();
            writableDb.Db.Connection.InitializeOrUpgrade<TurkeyBroilerWaterConsumption>();
            writableDb.Db.Connection.InitializeOrUpgrade<TurkeyBroilerFeedConsumption>();
            writableDb.Db.Connection.InitializeOrUpgrade<TurkeyBroilerNote>();

            // Activities
            writableDb.MergedDb.Connection.InitializeOrUpgrade<TurkeyBroilerMoveIn>();
            // The MergedDb turkey block repeats the Db list type for type and in the same order:
            // ten activities, then five inputs. Adding or removing a turkey type on only one
            // connection leaves the two connections with different type sets.
            writableDb.MergedDb.Connection.InitializeOrUpgrade<TurkeyBroilerMove>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<TurkeyBroilerMoveOut>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<TurkeyBroilerSplitGender>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<TurkeyBroilerVaccination>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<TurkeyBroilerTreatment>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<TurkeyBroilerGritFeeding>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<TurkeyBroilerCampylobacter>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<TurkeyBroilerLitterQuality>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<TurkeyBroilerHouseEmpty>();

            // Inputs
            writableDb.MergedDb.Connection.InitializeOrUpgrade<TurkeyBroilerDeadBird>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<TurkeyBroilerWeight>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<TurkeyBroilerWaterConsumption>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<TurkeyBroilerFeedConsumption>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<TurkeyBroilerNote>();
            
            #endregion
            
            #region Chicken Broiler
            
            // Activities
            writableDb.Db.Connection.InitializeOrUpgrade<ChickenBroilerMoveIn>();
            // Chicken registers six activities. It has no Move, SplitGender, GritFeeding or
            // LitterQuality types, but it shares Campylobacter with turkey.
            writableDb.Db.Connection.InitializeOrUpgrade<ChickenBroilerMoveOut>();
            writableDb.Db.Connection.InitializeOrUpgrade<ChickenBroilerHouseEmpty>();
            writableDb.Db.Connection.InitializeOrUpgrade<ChickenBroilerCampylobacter>();
            writableDb.Db.Connection.InitializeOrUpgrade<ChickenBroilerVaccination>();
            writableDb.Db.Connection.InitializeOrUpgrade<ChickenBroilerTreatment>();
            
            // Inputs
            writableDb.Db.Connection.InitializeOrUpgrade<ChickenBroilerDeadBird>();
            // Chicken's five input types are the same five kinds as turkey's, listed with feed
            // before water. The order matches the chicken MergedDb block below.
            writableDb.Db.Connection.InitializeOrUpgrade<ChickenBroilerWeight>();
            writableDb.Db.Connection.InitializeOrUpgrade<ChickenBroilerFeedConsumption>();
            writableDb.Db.Connection.InitializeOrUpgrade<ChickenBroilerWaterConsumption>();
            writableDb.Db.Connection.InitializeOrUpgrade<ChickenBroilerNote>();

            // Activities
            writableDb.MergedDb.Connection.InitializeOrUpgrade<ChickenBroilerMoveIn>();
            // Mirrors the six chicken activity types on MergedDb in the same order as the Db
            // block. The chicken inputs are then mirrored by the block that follows.
            writableDb.MergedDb.Connection.InitializeOrUpgrade<ChickenBroilerMoveOut>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<ChickenBroilerHouseEmpty>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<ChickenBroilerCampylobacter>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<ChickenBroilerVaccination>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<ChickenBroilerTreatment>();

            // Inputs
            writableDb.MergedDb.Connection.InitializeOrUpgrade<ChickenBroilerDeadBird>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<ChickenBroilerWeight>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<ChickenBroilerFeedConsumption>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<ChickenBroilerWaterConsumption>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<ChickenBroilerNote>();
            
            #endregion
            
            #region Duck Broiler
            
            // Activities
            writableDb.Db.Connection.InitializeOrUpgrade<DuckBroilerMoveIn>();
            // Duck registers six activities, including Move, which otherwise appears only for
            // turkey. Duck has no Campylobacter type.
            writableDb.Db.Connection.InitializeOrUpgrade<DuckBroilerMoveOut>();
            writableDb.Db.Connection.InitializeOrUpgrade<DuckBroilerMove>();
            writableDb.Db.Connection.InitializeOrUpgrade<DuckBroilerHouseEmpty>();
            writableDb.Db.Connection.InitializeOrUpgrade<DuckBroilerTreatment>();
            writableDb.Db.Connection.InitializeOrUpgrade<DuckBroilerVaccination>();
            
            // Inputs
            writableDb.Db.Connection.InitializeOrUpgrade<DuckBroilerDeadBird>();
            writableDb.Db.Connection.InitializeOrUpgrade<DuckBroilerWeight>();
            writableDb.Db.Connection.InitializeOrUpgrade<DuckBroilerFeedConsumption>();
            writableDb.Db.Connection.InitializeOrUpgrade<DuckBroilerWaterConsumption>();
            writableDb.Db.Connection.InitializeOrUpgrade<DuckBroilerNote>();
            // DuckBroilerLitterQuality is imported from the duck Activities namespace but is
            // listed here under the Inputs heading. That makes six duck input types, where turkey
            // lists its litter quality among activities. It is mirrored in the same position on
            // MergedDb below.
            writableDb.Db.Connection.InitializeOrUpgrade<DuckBroilerLitterQuality>();

            // Activities
            writableDb.MergedDb.Connection.InitializeOrUpgrade<DuckBroilerMoveIn>();
            // Mirrors all twelve duck types on MergedDb, in the same order and grouping as the Db
            // calls above.
            writableDb.MergedDb.Connection.InitializeOrUpgrade<DuckBroilerMoveOut>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<DuckBroilerMove>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<DuckBroilerHouseEmpty>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<DuckBroilerTreatment>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<DuckBroilerVaccination>();

            // Inputs
            writableDb.MergedDb.Connection.InitializeOrUpgrade<DuckBroilerDeadBird>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<DuckBroilerWeight>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<DuckBroilerFeedConsumption>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<DuckBroilerWaterConsumption>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<DuckBroilerNote>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<DuckBroilerLitterQuality>();
            
            #endregion
            
            #region Layer Commercial

            // Activities
            writableDb.Db.Connection.InitializeOrUpgrade<LayerCommercialMoveIn>();
            // Layer commercial registers five activities: move in, move out, house empty,
            // vaccination and treatment. It has no Move, Campylobacter or LitterQuality types.
            writableDb.Db.Connection.InitializeOrUpgrade<LayerCommercialMoveOut>();
            writableDb.Db.Connection.InitializeOrUpgrade<LayerCommercialHouseEmpty>();
            writableDb.Db.Connection.InitializeOrUpgrade<LayerCommercialVaccination>();
            writableDb.Db.Connection.InitializeOrUpgrade<LayerCommercialTreatment>();

            // Inputs
            writableDb.Db.Connection.InitializeOrUpgrade<LayerCommercialDeadBird>();
            writableDb.Db.Connection.InitializeOrUpgrade<LayerCommercialWeight>();
            writableDb.Db.Connection.InitializeOrUpgrade<LayerCommercialFeedConsumption>();
            writableDb.Db.Connection.InitializeOrUpgrade<LayerCommercialWaterConsumption>();
            writableDb.Db.Connection.InitializeOrUpgrade<LayerCommercialNote>();
            // EggWeight and EggCount appear only for layer commercial. They bring its input list
            // to seven types, the most of any species in this method.
            writableDb.Db.Connection.InitializeOrUpgrade<LayerCommercialEggWeight>();
            writableDb.Db.Connection.InitializeOrUpgrade<LayerCommercialEggCount>();

            // Activities
            writableDb.MergedDb.Connection.InitializeOrUpgrade<LayerCommercialMoveIn>();
            // Mirrors the five layer activities and then the seven layer inputs on MergedDb,
            // keeping the Db order.
            writableDb.MergedDb.Connection.InitializeOrUpgrade<LayerCommercialMoveOut>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<LayerCommercialHouseEmpty>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<LayerCommercialVaccination>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<LayerCommercialTreatment>();

            // Inputs
            writableDb.MergedDb.Connection.InitializeOrUpgrade<LayerCommercialDeadBird>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<LayerCommercialWeight>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<LayerCommercialFeedConsumption>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<LayerCommercialWaterConsumption>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<LayerCommercialNote>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<LayerCommercialEggWeight>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<LayerCommercialEggCount>();
            
            #endregion
            
            #region BatchReminder Data
            
            // BatchReminder is not tied to a species and is registered once on each connection.
            // These are the final two calls, so an exception from any earlier call in the method
            // means neither connection gets this type.
            writableDb.Db.Connection.InitializeOrUpgrade<BatchReminder>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<BatchReminder>();
            
            #endregion
        }
    }
}
