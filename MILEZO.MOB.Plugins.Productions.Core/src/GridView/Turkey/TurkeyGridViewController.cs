/*
 * Builds the grid view of a turkey production batch, with one card per batch day and one column
 * per daily input kind plus a reminder-count column. GetDataSet is the entry point:
 * GetGridViewCardDatas loads every reading for the location across the whole batch tick range in
 * one pass per manager, then slices the readings per batch day. PopulateDailyInputs turns each
 * day's slices into display cells. ParseColumns builds the matching column headers. Cells and
 * columns are tied together only by the shared string keys declared at the top of the class, and
 * both walk DailyInputType in the same enum order.
 */
using MILEZO.MOB.Core.Grid;
using MILEZO.MOB.Data.BatchReminders;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.Shared.Core.Enums;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data;

namespace MILEZO.MOB.Plugins.Productions.Core.GridView.Turkey
{
    public class TurkeyGridViewController : BaseGridViewController, IGridViewController
    {
        /// <summary>
        /// These keys appear twice: ParseColumns uses them as column keys, and PopulateDailyInputs
        /// uses them as MetadataId on each cell. Renaming one use without the other breaks the link
        /// between a cell and its column.
        /// </summary>
        public const string DEADBIRDS_ID = "deadbirds";
        public const string WEIGHT_ID = "weight";
        public const string WATERCONSUMPTION_ID = "waterconsumption";
        public const string FEEDCONSUMPTION_ID = "feedconsumption";
        public const string TEMPERATURE_ID = "temperature";
        public const string HUMIDITY_ID = "humidity";
        public const string REMINDER_ID = "totalreminders";

        private readonly IDatabaseService mDbService;

        /// <summary>
        /// Each manager is queried once per data set for a location and a tick range. The results
        /// are then filtered in memory per batch day, not queried per day.
        /// </summary>
        private readonly TurkeyBroilerDeadBirdManager mDeadBirdManager;
        private readonly TurkeyBroilerWeightManager mWeightManager;
        private readonly TurkeyBroilerFeedConsumptionManager mFeedConsumptionManager;
        private readonly TurkeyBroilerWaterConsumptionManager mWaterConsumptionManager;
        private readonly LocationTemperatureManager mTemperatureManager;
        private readonly LocationHumidityManager mHumidityManager;
        private readonly TurkeyBroilerNoteManager mNoteManager;
        private readonly BatchReminderManager mReminderManager;

        public override ProductionType ProductionType => ProductionType.Turkey;

        /// <summary>
        /// The constructor only stores its dependencies. No data is loaded until GetDataSet or
        /// GetGridViewCardDatas runs.
        /// </summary>
        public TurkeyGridViewController(ITaskSchedulerProvider schedulerProvider,
                                        IDatabaseService dbService,
                                        ApplicationSettings appSettings,
                                        TurkeyBroilerDeadBirdManager deadBirdManager,
                                        TurkeyBroilerWeightManager weightManager,
                                        TurkeyBroilerFeedConsumptionManager feedConsumptionManager,
                                        TurkeyBroilerWaterConsumptionManager waterConsumptionManager,
                                        LocationTemperatureManager temperatureManager,
                                        LocationHumidityManager humidityManager,
                                        TurkeyBroilerNoteManager noteManager,
                                        BatchReminderManager batchReminderManager,
                                        ProductionsHelper productionHelper) 
            : base(schedulerProvider, appSettings, productionHelper)
        {
            mDbService = dbService;
            mDeadBirdManager = deadBirdManager;
            mWeightManager = weightManager;
            mFeedConsumptionManager = feedConsumptionManager;
            mWaterConsumptionManager = waterConsumptionManager;
            mTemperatureManager = temperatureManager;
            mHumidityManager = humidityManager;
            mNoteManager = noteManager;
            mReminderManager = batchReminderManager;
        }

        /// <summary>
        /// Returns the base columns extended with one column per handled DailyInputType and a final
        /// reminder column.
        /// </summary>
        protected override Dictionary<string, GridColumnData> ParseColumns()
        {
            // The base columns come first, so the turkey columns are appended after whatever the
            // base class defines.
            var resultColumns = base.ParseColumns();

            // Enum.GetValues returns values sorted by their underlying number, so column order
            // follows the enum's numeric order and not the order of the case labels.
            foreach (var inputType in Enum.GetValues(typeof(DailyInputType)))
            {
                GridColumnData columnData = null;
                switch ((DailyInputType)inputType)
                {
                    case DailyInputType.DeadBird:
                        columnData = ConstructColumnData(DEADBIRDS_ID, Resources.ProductionsStrings.ProductionGridView_Column_DeadBird, mDeadBirdMetadata);
                        break;
                    case DailyInputType.Weight:
                        columnData = ConstructColumnData(WEIGHT_ID, Resources.ProductionsStrings.ProductionGridView_Column_Weight, mWeightMetadata);
                        break;
                    case DailyInputType.WaterConsumption:
                        columnData = ConstructColumnData(WATERCONSUMPTION_ID, Resources.ProductionsStrings.ProductionGridView_Column_WaterConsumption, mWaterConsumptionMetadata);
                        break;
                    case DailyInputType.FeedConsumption:
                        columnData = ConstructColumnData(FEEDCONSUMPTION_ID, Resources.ProductionsStrings.ProductionGridView_Column_FeedConsumption, mFeedConsumptionMetadata);
                        break;
                    case DailyInputType.Temperature:
                        columnData = ConstructColumnData(TEMPERATURE_ID, Resources.ProductionsStrings.ProductionGridView_Column_Temperature, mTemperatureMetadata);
                        break;
                    case DailyInputType.Humidity:
                        columnData = ConstructColumnData(HUMIDITY_ID, Resources.ProductionsStrings.ProductionGridView_Column_Humidity, mHumidityMetadata);
                        break;
                }

                // Enum values that have no case here leave columnData null and produce no column.
                if (columnData != null)
                {
                    // Dictionary.Add throws on a duplicate key, so none of these keys may already
                    // be present in the base columns.
                    resultColumns.Add(columnData.Key, columnData);
                }
            }

            // The reminder column is numeric and always added last. Unlike the other columns, it
            // gets no unit suffix because it bypasses ConstructColumnData.
            resultColumns.Add(REMINDER_ID, new GridColumnData()
            {
                Key = REMINDER_ID,
                DisplayName = Resources.ProductionsStrings.ProductionGridView_Column_Reminder,
                ValueType = Data.Property.DataType.Numeric
            });

            return resultColumns;
        }

        /// <summary>
        /// Columns are rebuilt on every call, and the location id is carried in Tag so the data set
        /// can be traced back to its location.
        /// </summary>
        protected override GridDataSet GetDataSet(DatabaseUnitOfWork readableDb, ProductionData prodData)
        {
            var gridViewCardDatas = GetGridViewCardDatas(readableDb, prodData);

            return new GridDataSet()
            {
                Tag = prodData.LocationId,
                Columns = ParseColumns(),
                Sections = ParseSections(gridViewCardDatas)
            };
        }

        /// <summary>
        /// Produces one card per batch day from RootBatchDay to MaxBatchDay inclusive. Each card
        /// holds that day's aggregated inputs.
        /// </summary>
        protected override List<ProductionsGridViewDayCardModel> GetGridViewCardDatas(DatabaseUnitOfWork readableDb, ProductionData prodData) 
        {
            // The query range runs from the start of the first batch day to the end of the last
            // one. This lets each manager fetch everything in a single call.
            long tickFrom = mProductionHelper.GetBatchDayStartTick(prodData, prodData.RootBatchDay);
            long tickTo = mProductionHelper.GetBatchDayEndTick(prodData, prodData.MaxBatchDay);
            // Today is resolved from the current UTC time. At most one card can match it, and none
            // does when today falls outside the batch range.
            int todayBatchDay = mProductionHelper.GetBatchDayFromTick(prodData, DateTime.UtcNow.Ticks);

            var deadBirds = mDeadBirdManager.GetDataByTickRange(readableDb, prodData.LocationId, tickFrom, tickTo);
            var weights = mWeightManager.GetDataByTickRange(readableDb, prodData.LocationId, tickFrom, tickTo);
            var feeds = mFeedConsumptionManager.GetDataByTickRange(readableDb, prodData.LocationId, tickFrom, tickTo);
            var waters = mWaterConsumptionManager.GetDataByTickRange(readableDb, prodData.LocationId, tickFrom, tickTo);
            var temperatures = mTemperatureManager.GetDataByTickRange(readableDb, prodData.LocationId, tickFrom, tickTo);
            var humidities = mHumidityManager.GetDataByTickRange(readableDb, prodData.LocationId, tickFrom, tickTo);
            // Reminders are fetched for the whole location, without a tick range. They are later
            // assigned to days by their BatchDay value, not by tick.
            var reminders = mReminderManager.GetBatchRemindersByLocation(readableDb, prodData.LocationId).ToList();

            // Bird counts are looked up per batch day further down through TryGetValue, keyed by
            // batch day.
            var birdCountDatas = mProductionHelper.GetDailyBirdsCount(readableDb, prodData, prodData.RootBatchDay, prodData.MaxBatchDay);

            var result = new List<ProductionsGridViewDayCardModel>();
            // Both ends are inclusive. For example, RootBatchDay 0 and MaxBatchDay 3 yield four
            // cards for days 0, 1, 2 and 3.
            for (int batchDay = prodData.RootBatchDay; batchDay <= prodData.MaxBatchDay; batchDay++)
            {
                var startOfDayTick = mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
                var endOfDayTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);
                // A reading belongs to a day when its ActivityTick lies between that day's start
                // and end ticks, both inclusive.
                var tempDeadBirds = deadBirds.Where(d => d.ActivityTick >= startOfDayTick && d.ActivityTick <= endOfDayTick).ToList();
                var tempWeights = weights.Where(d => d.ActivityTick >= startOfDayTick && d.ActivityTick <= endOfDayTick).ToList();
                var tempFeeds = feeds.Where(d => d.ActivityTick >= startOfDayTick && d.ActivityTick <= endOfDayTick).ToList();
                var tempWaters = waters.Where(d => d.ActivityTick >= startOfDayTick && d.ActivityTick <= endOfDayTick).ToList();
                var tempTemprs = temperatures.Where(d => d.ActivityTick >= startOfDayTick && d.ActivityTick <= endOfDayTick).ToList();
                var tempHumdts = humidities.Where(d => d.ActivityTick >= startOfDayTick && d.ActivityTick <= endOfDayTick).ToList();
                var tempReminders = reminders.Where(d => d.BatchDay == batchDay).ToList();

                // This flag is true when any dead-bird or weight record of the day has Gender 0.
                // Despite its name, such a record switches the day to the combined, non-gender
                // view.
                var isGenderBased = (tempDeadBirds.Any(x => x.Gender == 0) || tempWeights.Any(x => x.Gender == 0));
                // The day is shown per gender only when the helper reports the batch as split at
                // the end of the day and no Gender 0 record was found. For example, a split batch
                // with one Gender 0 weight entry is shown combined.
                var actualIsGenderBased = mProductionHelper.IsSplitted(prodData, endOfDayTick) && !isGenderBased;

                var maleAndFemaleBirCountData = new ProductionBirdCountData();
                // TryGetValue assigns its out value whether or not the batch day is found.
                birdCountDatas.TryGetValue(batchDay, out maleAndFemaleBirCountData);

                // The card's inputs are the cells for this day only, built from the per-day slices
                // just filtered.
                var card = new ProductionsGridViewDayCardModel()
                {
                    IsToday = batchDay == todayBatchDay,
                    BatchDay = batchDay,
                    DailyInputs = PopulateDailyInputs(maleAndFemaleBirCountData, actualIsGenderBased, tickTo,
                                                      tempDeadBirds, tempWeights, tempFeeds, tempWaters, tempTemprs, tempHumdts, tempReminders)
                };

                result.Add(card);
            }

            return result;
        }

        /// <summary>
        /// Builds a column header from the input's metadata, appending the unit symbol in
        /// parentheses when one exists. For example, a weight column with unit symbol "kg" becomes
        /// "Weight (kg)", and a unit with an empty symbol leaves the name unchanged.
        /// </summary>
        private GridColumnData ConstructColumnData(string key, string displayName, Data.Property.ObjMetadata metadata)
        {
            if (metadata.Unit != null && !string.IsNullOrEmpty(metadata.Unit.Symbol))
            {
                displayName += " (" + metadata.Unit.Symbol + ")";
            }

            return new GridColumnData()
            {
                Key = key,
                DisplayName = displayName,
                ValueType = metadata.ValueType
            };
        }

        /// <summary>
        /// Builds one cell per handled DailyInputType in enum order, then a reminder cell, for a
        /// single batch day. A missing or empty list leaves that cell's value null and its
        /// HasUserInput1 false.
        /// </summary>
        private List<ProductionsGridViewDailyInputModel> PopulateDailyInputs(ProductionBirdCountData birdCountData,
                                                                     bool isGenderBased,
                                                                     long toTicks,
                                                                     List<TurkeyBroilerDeadBird> deadbirds,
                                                                     List<TurkeyBroilerWeight> weights,
                                                                     List<TurkeyBroilerFeedConsumption> feeds,
                                                                     List<TurkeyBroilerWaterConsumption> waters,
                                                                     List<LocationTemperature> temperatures,
                                                                     List<LocationHumidity> humidities,
                                                                     List<BatchReminder> reminders)
        {
            var inputTypes = Enum.GetValues(typeof(DailyInputType));

            var result = new List<ProductionsGridViewDailyInputModel>();
            foreach (var inputType in inputTypes)
            {
                var input = new ProductionsGridViewDailyInputModel();

                switch ((DailyInputType)inputType)
                {
                    case DailyInputType.DeadBird:
                        input.MetadataId = DEADBIRDS_ID;
                        input.IsGenderBased = isGenderBased;
                        // The Male and Female icon names are set only in the per-gender view. In
                        // the combined view both icons stay null.
                        input.Icon1 = isGenderBased ? "Male" : null;
                        input.Icon2 = isGenderBased ? "Female" : null;

                        int? maleDeadBirdCount = null;
                        int? femaleDeadBirdCount = null;
                        // The count stays null rather than zero when no dead birds were recorded,
                        // so the cell shows no user input instead of a zero.
                        if (deadbirds != null && deadbirds.Count > 0)
                        {
                            if (isGenderBased)
                            {
                                maleDeadBirdCount = mProductionHelper.GetTotalDeadBird(deadbirds, Gender.Male);
                                femaleDeadBirdCount = mProductionHelper.GetTotalDeadBird(deadbirds, Gender.Female);
                            }
                            else
                            {
                                // In the combined view the day's total across all genders goes
                                // into the first slot, and the second slot stays null.
                                maleDeadBirdCount = mProductionHelper.GetTotalDeadBird(deadbirds);
                            }
                        }

                        input.HasUserInput1 = maleDeadBirdCount != null;
                        input.HasUserInput2 = femaleDeadBirdCount != null;
                        // HasUserInput2 above is false in the combined view, because the female
                        // count is only computed for a per-gender day.
                        input.ActualValue1 = this.GetDisplayValue(mDeadBirdMetadata.Unit, maleDeadBirdCount, mDeadBirdMetadata.Precision, true);
                        // In the combined view the second value is null. The weight cell below
                        // uses string.Empty in the same case instead.
                        input.ActualValue2 = isGenderBased ? this.GetDisplayValue(mDeadBirdMetadata.Unit, femaleDeadBirdCount, mDeadBirdMetadata.Precision, true) : null;

                        result.Add(input);
                        break;
                    case DailyInputType.Weight:
                        input.MetadataId = WEIGHT_ID;
                        input.IsGenderBased = isGenderBased;
                        input.Icon1 = isGenderBased ? "Male" : null;
                        input.Icon2 = isGenderBased ? "Female" : null;

                        decimal? maleAverageWeight = null;
                        decimal? femaleAverageWeight = null;
                        if (weights != null && weights.Count > 0)
                        {
                            if (isGenderBased)
                            {
                                // Each gender's average is computed only over records whose Gender
                                // matches that gender's enum value. Records with other Gender
                                // values are left out of both averages.
                                maleAverageWeight = mProductionHelper.GetAverageWeight(weights.Where(x => x.Gender == (int)Gender.Male));
                                femaleAverageWeight = mProductionHelper.GetAverageWeight(weights.Where(x => x.Gender == (int)Gender.Female));
                            }
                            else
                            {
                                // In the combined view all of the day's weight records are
                                // averaged into the first slot.
                                maleAverageWeight = mProductionHelper.GetAverageWeight(weights);
                            }
                        }

                        input.HasUserInput1 = maleAverageWeight != null;
                        input.HasUserInput2 = femaleAverageWeight != null;
                        input.ActualValue1 = this.GetDisplayValue(mWeightMetadata.Unit, maleAverageWeight, mWeightMetadata.Precision, true);
                        // The second weight value is an empty string, not null, when the day is
                        // shown combined.
                        input.ActualValue2 = isGenderBased ? this.GetDisplayValue(mWeightMetadata.Unit, femaleAverageWeight, mWeightMetadata.Precision, true) : string.Empty;

                        result.Add(input);
                        break;
                    case DailyInputType.WaterConsumption:
                        input.MetadataId = WATERCONSUMPTION_ID;
                        input.IsGenderBased = false;

                        decimal? waterConsumptionPerBird = null;
                        if (waters != null && waters.Count > 0)
                        {
                            // Water is expressed per bird using the day's total bird count from
                            // the bird count lookup.
                            waterConsumptionPerBird = mProductionHelper.GetTotalWaterConsumptionPerBird(waters, birdCountData.Total);
                        }

                        input.HasUserInput1 = waterConsumptionPerBird != null;
                        input.ActualValue1 = this.GetDisplayValue(mWaterConsumptionMetadata.Unit, waterConsumptionPerBird, mWaterConsumptionMetadata.Precision, true);

                        result.Add(input);
                        break;
                    case DailyInputType.FeedConsumption:
                        input.MetadataId = FEEDCONSUMPTION_ID;
                        input.IsGenderBased = false;

                        decimal? feedConsumptionPerBird = null;
                        if (feeds != null && feeds.Count > 0)
                        {
                            // Feed is likewise computed per bird against the same day's total bird
                            // count.
                            feedConsumptionPerBird = mProductionHelper.GetTotalFeedConsumptionPerBird(feeds, birdCountData.Total);
                        }

                        input.HasUserInput1 = feedConsumptionPerBird != null;
                        input.ActualValue1 = this.GetDisplayValue(mFeedConsumptionMetadata.Unit, feedConsumptionPerBird, mFeedConsumptionMetadata.Precision, true);

                        result.Add(input);
                        break;
                    case DailyInputType.Temperature:
                        input.MetadataId = TEMPERATURE_ID;
                        input.IsGenderBased = false;

                        decimal? averageTemperature = null;
                        if (temperatures != null && temperatures.Count > 0)
                        {
                            // Temperature and humidity come from location readings rather than
                            // batch inputs, and are averaged over the day's readings.
                            averageTemperature = mProductionHelper.GetAverageTemperature(temperatures);
                        }

                        input.HasUserInput1 = averageTemperature != null;
                        input.ActualValue1 = this.GetDisplayValue(mTemperatureMetadata.Unit, averageTemperature, mTemperatureMetadata.Precision, true);

                        result.Add(input);
                        break;
                    case DailyInputType.Humidity:
                        input.MetadataId = HUMIDITY_ID;
                        input.IsGenderBased = false;

                        decimal? averageHumidity = null;
                        if (humidities != null && humidities.Count > 0)
                        {
                            averageHumidity = mProductionHelper.GetAverageHumidity(humidities);
                        }

                        input.HasUserInput1 = averageHumidity != null;
                        input.ActualValue1 = this.GetDisplayValue(mHumidityMetadata.Unit, averageHumidity, mHumidityMetadata.Precision, true);

                        result.Add(input);
                        break;
                }
            }

            // The reminder cell is built outside the enum loop, so it is always the last cell and
            // lines up with the reminder column added last in ParseColumns.
            var remindersInput = new ProductionsGridViewDailyInputModel();
            remindersInput.MetadataId = REMINDER_ID;
            remindersInput.IsGenderBased = false;

            int? reminderCount = null;
            // The count stays null when the day has no reminders, so zero reminders show as no
            // input. For example, three reminders with BatchDay 5 give a count of 3 on the day 5
            // card.
            if (reminders != null && reminders.Count > 0)
            {
                reminderCount = reminders.Count;
            }

            remindersInput.HasUserInput1 = reminderCount != null;
            // The reminder count is formatted with the dead-bird metadata's unit and precision.
            remindersInput.ActualValue1 = this.GetDisplayValue(mDeadBirdMetadata.Unit, reminderCount, mDeadBirdMetadata.Precision, true);

            result.Add(remindersInput);

            return result;
        }
    }
}
