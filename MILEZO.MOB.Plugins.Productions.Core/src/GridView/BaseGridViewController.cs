/*
 * Supplies the shared base for production grid screens that show one row per batch day. The
 * constructor stores the settings and helper, then builds six metadata objects whose units and
 * precision follow the user's unit system. Subclasses read those metadata objects when they
 * produce their data. GetGridViewData wraps a production and asks the subclass for its data set
 * only when the house is occupied. ParseColumns and ParseSections turn day-card models into grid
 * columns, one section and rows, with each cell keyed by the input's metadata id.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Grid;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Units;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Plugins.Productions.Core.GridView
{
    public abstract class BaseGridViewController : CoreController
    {
        #region Fields

        /// <summary>
        /// Used both as the column key and as the cell key in every row, so the day cell lines up
        /// with the day column only while both use this same constant.
        /// </summary>
        protected const string DAY_ID = "productionbatchday";
        /// <summary>
        /// Read only by SetDailyInputUnit during construction, so the unit system chosen then stays
        /// fixed for the life of this instance.
        /// </summary>
        private ApplicationSettings mAppSettings;

        protected ProductionsHelper mProductionHelper;

        /// <summary>
        /// Built once in the constructor by SetDailyInputUnit; subclasses read these for unit and
        /// precision and never receive a null object.
        /// </summary>
        protected ObjMetadata mDeadBirdMetadata;
        protected ObjMetadata mWeightMetadata;
        protected ObjMetadata mWaterConsumptionMetadata;
        protected ObjMetadata mFeedConsumptionMetadata;
        protected ObjMetadata mTemperatureMetadata;
        protected ObjMetadata mHumidityMetadata;

        #endregion Fields

        #region Lifecycle

        protected BaseGridViewController(ITaskSchedulerProvider schedulerProvider, ApplicationSettings appSettings, ProductionsHelper productionHelper) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mAppSettings = appSettings;
            mProductionHelper = productionHelper;
            // Runs in the base constructor before any derived constructor body, so the metadata
            // fields are already set when subclass code starts.
            SetDailyInputUnit();
        }

        #endregion Lifecycle

        #region Properties

        public abstract ProductionType ProductionType { get; }

        #endregion Properties

        /// <summary>
        /// Only an occupied house gets a current batch day and a data set; an empty one gets day 0
        /// and a null GridViewData, and any other state leaves both at their defaults.
        /// </summary>
        public ProductionsGridViewData GetGridViewData(DatabaseUnitOfWork readableDb, ProductionData prodData)
        {
            var gridViewData = new ProductionsGridViewData();
            // ProdData is copied for every state, including states that get neither a batch day
            // nor a data set.
            gridViewData.ProdData = prodData;
            switch (prodData.State)
            {
                case ProductionState.Occupied:
                    // The batch day is taken from the current UTC time in ticks, so the same
                    // production yields a higher day on later calls.
                    gridViewData.CurrentBatchDay = mProductionHelper.GetBatchDayFromTick(prodData, DateTime.UtcNow.Ticks);
                    gridViewData.GridViewData = GetDataSet(readableDb, prodData);
                    break;
                case ProductionState.Empty:
                    gridViewData.CurrentBatchDay = 0;
                    break;
            }

            return gridViewData;
        }

        /// <summary>
        /// The base version returns only the day column. Overrides can add their own columns, whose
        /// keys must match the MetadataId values that ParseSections uses as cell keys.
        /// </summary>
        protected virtual Dictionary<string, GridColumnData> ParseColumns()
        {
            var columns = new Dictionary<string, GridColumnData>();

            var c1 = new GridColumnData()
            {
                Key = DAY_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Numeric,
                LegendX = ProductionsStrings.ProductionGridView_Day,
                LegendY = ProductionsStrings.ProductionGridView_Value
            };

            // Dictionary.Add throws on a duplicate key, so an override that adds DAY_ID a second
            // time fails here.
            columns.Add(DAY_ID, c1);

            return columns;
        }

        public Dictionary<string, GridSectionData> ParseSections(List<ProductionsGridViewDayCardModel> dayCards)
        {
            // Always returns exactly one section with id "0". An empty dayCards list gives that
            // section with no rows.
            var sections = new Dictionary<string, GridSectionData>();
            var sectionOne = new GridSectionData();
            sectionOne.Id = "0";

            foreach (var dayCard in dayCards)
            {
                var row = new GridRowData();
                // Rows are keyed by batch day, so two day cards with the same BatchDay make the
                // Add call further down throw.
                row.Id = dayCard.BatchDay.ToString();

                //Day
                row.Cells.Add(DAY_ID, new GridCellData() { Label1 = dayCard.BatchDay.ToString(), RawValue = (IComparable)dayCard.BatchDay });

                foreach (var dailyInput in dayCard.DailyInputs)
                {
                    var cellData = new GridCellData();
                    cellData.Label1 = dailyInput.ActualValue1;
                    cellData.Icon1 = dailyInput.Icon1;
                    // Only values the user entered get the highlight colour; computed or empty
                    // values leave Color1 unset.
                    if (dailyInput.HasUserInput1)
                    {
                        cellData.Color1 = "#ee6545";
                    }
                    // Gender-based inputs show a second label with their own icon and highlight,
                    // fed from the second value of the same input.
                    if (dailyInput.IsGenderBased)
                    {
                        cellData.ShowLabel2 = true;
                        cellData.Label2 = dailyInput.ActualValue2;
                        cellData.Icon2 = dailyInput.Icon2;
                        if (dailyInput.HasUserInput2)
                        {
                            cellData.Color2 = "#ee6545";
                        }
                    }
                    // A day card with two inputs that share a MetadataId, or an input whose id
                    // equals DAY_ID, makes this Add throw.
                    row.Cells.Add(dailyInput.MetadataId, cellData);
                }

                sectionOne.Rows.Add(row.Id, row);
            }

            sections.Add(sectionOne.Id, sectionOne);

            return sections;
        }

        /// <summary>
        /// Called by GetGridViewData only for occupied houses.
        /// </summary>
        protected abstract GridDataSet GetDataSet(DatabaseUnitOfWork readableDb, ProductionData prodData);
        protected abstract List<ProductionsGridViewDayCardModel> GetGridViewCardDatas(DatabaseUnitOfWork readableDb, ProductionData prodData);

        /// <summary>
        /// Dead-bird metadata gets neither a unit nor a precision. Humidity is always percent, and
        /// temperature always has one decimal. Weight, water and feed depend on the unit system:
        /// Metric uses grams and millilitres with 0 decimals, while Us and Imperial use pounds with
        /// 3 decimals. Us and Imperial differ only in the gallon type for water.
        /// </summary>
        private void SetDailyInputUnit()
        {
            mDeadBirdMetadata = new ObjMetadata();
            mWeightMetadata = new ObjMetadata();
            mWaterConsumptionMetadata = new ObjMetadata();
            mFeedConsumptionMetadata = new ObjMetadata();
            mTemperatureMetadata = new ObjMetadata();
            mTemperatureMetadata.Precision = 1;
            mHumidityMetadata = new ObjMetadata();
            mHumidityMetadata.Unit = new Percent();
            mHumidityMetadata.Precision = 1;
            // The stored setting is an integer cast to UnitSystem; any value matching no case
            // falls through to the metric default.
            switch ((UnitSystem)mAppSettings.UserUnitSystem)
            {
                case UnitSystem.Metric:
                    mWeightMetadata.Unit = new Gram();
                    mWeightMetadata.Precision = 0;
                    mWaterConsumptionMetadata.Unit = new Millilitre();
                    mWaterConsumptionMetadata.Precision = 0;
                    mFeedConsumptionMetadata.Unit = new Gram();
                    mFeedConsumptionMetadata.Precision = 0;
                    mTemperatureMetadata.Unit = new Celsius();
                    break;
                case UnitSystem.Us:
                    mWeightMetadata.Unit = new Pound();
                    mWeightMetadata.Precision = 3;
                    mWaterConsumptionMetadata.Unit = new UsLiquidGallon();
                    mWaterConsumptionMetadata.Precision = 3;
                    mFeedConsumptionMetadata.Unit = new Pound();
                    mFeedConsumptionMetadata.Precision = 3;
                    mTemperatureMetadata.Unit = new Fahrenheit();
                    break;
                case UnitSystem.Imperial:
                    mWeightMetadata.Unit = new Pound();
                    mWeightMetadata.Precision = 3;
                    mWaterConsumptionMetadata.Unit = new ImperialGallon();
                    mWaterConsumptionMetadata.Precision = 3;
                    mFeedConsumptionMetadata.Unit = new Pound();
                    mFeedConsumptionMetadata.Precision = 3;
                    mTemperatureMetadata.Unit = new Fahrenheit();
                    break;
                // Any unknown unit system gets the same units and precision as Metric.
                default:
                    mWeightMetadata.Unit = new Gram();
                    mWeightMetadata.Precision = 0;
                    mWaterConsumptionMetadata.Unit = new Millilitre();
                    mWaterConsumptionMetadata.Precision = 0;
                    mFeedConsumptionMetadata.Unit = new Gram();
                    mFeedConsumptionMetadata.Precision = 0;
                    mTemperatureMetadata.Unit = new Celsius();
                    break;
            }
        }
    }
}
